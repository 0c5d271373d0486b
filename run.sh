#!/usr/bin/env bash
# 启动替身服务器(stubs/Server, stand-in)和客户端(Soldetia.Calvitec.IM);客户端退出后停止替身服务器。
# 先构建: dotnet build Soldetia.slnx ;需要X显示,没有时: xvfb-run -a ./run.sh
cd "$(dirname "$0")"
mono stubs/Server/bin/Debug/net48/Soldetia.Server.exe &
SERVER=$!
trap 'kill $SERVER' EXIT
sleep 2
mono Soldetia.Calvitec.IM/bin/Debug/net48/Soldetia.Calvitec.IM.exe
