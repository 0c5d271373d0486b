using System;

namespace Soldetia.Common.BaseFunction
{
    /// <summary>
    /// 图标按钮的Guid名字
    /// </summary>
    public class ToolStripButtonNames
    {
        /// <summary>
        /// 默认栏宽按钮
        /// </summary>
        public const String DefaultColumnWidthButton = "6d2fb800-24cf-400e-875a-678a6d79009e";
        /// <summary>
        /// 保存栏位顺序和栏宽
        /// </summary>
        public const String SaveColumnFormatButton = "2d5b7fc8-a49f-4f79-9161-a7782890f939";
        /// <summary>
        /// 设置按钮
        /// </summary>
        public const String SetButton = "827c7cb9-3a4e-42de-a843-4be5e7b320b6";
        /// <summary>
        /// 打印按钮
        /// </summary>
        public const String PrintButton = "5668d5bb-7815-438f-8cc2-888eabc83959";
        /// <summary>
        /// 预览按钮
        /// </summary>
        public const String PreviewButton = "82c375e3-1fe0-4cb4-b476-7e11a0118f4e";
        /// <summary>
        /// 查询按钮
        /// </summary>
        public const String QueryButton = "a148282e-c8f5-49fe-921c-604213dfe749";
        /// <summary>
        /// 刷新按钮
        /// </summary>
        public const String RefreshButton = "8e2e1c2a-c7aa-4e9e-a2b9-c33c70e1b04e";
        /// <summary>
        /// 新增按钮
        /// </summary>
        public const String AddButton = "ec2ef1ba-03b8-4a4b-b4c6-620434939a0e";
        /// <summary>
        /// 编辑按钮
        /// </summary>
        public const String EditButton = "dff10cfe-2bde-49a8-a69c-3b75314939c5";
        /// <summary>
        /// 删除按钮
        /// </summary>
        public const String DeleteButton = "7394e39b-889e-41d9-aa91-69438eeb2c91";
        /// <summary>
        /// 新增一行按钮
        /// </summary>
        public const String AddRowButton = "{E427C05F-1484-4594-9474-0740C4ACE4D2}";
        /// <summary>
        /// 删除一行按钮
        /// </summary>
        public const String DeleteRowButton = "{F96C2D8F-E500-426b-B652-BDF180AC3D70}";
        /// <summary>
        /// 保存按钮
        /// </summary>
        public const String SaveButton = "75cc16f2-dc12-4912-9fac-ec87ef3a2fb0";
        /// <summary>
        /// 取消保存按钮
        /// </summary>
        public const String CancelSaveButton = "87a904be-7ae3-4d63-8c8c-e17b814ccc82";
        /// <summary>
        /// 审批按钮
        /// </summary>
        public const String CheckButton = "48a16f4b-5f7e-4f6c-8ddb-2e4cf43f65fd";
        /// <summary>
        /// 取消审批按钮
        /// </summary>
        public const String CancelCheckButton = "c108db7c-f1d5-4b10-b7aa-f4154934b31e";
        /// <summary>
        /// 关闭按钮
        /// </summary>
        public const String CloseButton = "03f20209-d4d3-4b33-ac3f-41bc89e2f2a6";
        /// <summary>
        /// 打开按钮
        /// </summary>
        public const String OpenButton = "17d8c5d3-f043-45e5-bf6c-db0c769d8702";
        /// <summary>
        /// 第一笔按钮
        /// </summary>
        public const String FirstButton = "b052a279-30bc-40f9-ade9-7572caac5adc";
        /// <summary>
        /// 上一笔按钮
        /// </summary>
        public const String PreviousButton = "34329b50-3a99-4677-9f8f-7cb7c85ddc85";
        /// <summary>
        /// 下一笔按钮
        /// </summary>
        public const String NextButton = "67c567bd-e011-4441-816e-f0b9a33ee9e9";
        /// <summary>
        /// 最后一笔按钮
        /// </summary>
        public const String LastButton = "af8a3d2e-96ab-428c-a11e-3783a82a6143";
        /// <summary>
        /// 帮助按钮
        /// </summary>
        public const String HelpButton = "1aada059-ebfc-4e20-95f6-a0b5dcd38d95";
        /// <summary>
        /// 退出按钮
        /// </summary>
        public const String ExitButton = "2ea5b456-bab8-4f34-b907-d981f46fd407";
        /// <summary>
        /// 导出按钮
        /// </summary>
        public const String ExportButton = "33345d6c-1c1a-4bad-bd24-a2e403194715";
        /// <summary>
        /// 转为订单按钮
        /// </summary>
        public const String ChangeToOrderButton = "819fd310-d038-47d1-af28-32bc11d1a066";
        /// <summary>
        /// 明细单按钮
        /// </summary>
        public const String DetailBillButton = "819fd310-d038-47d1-af28-32bc11d1a065";
        /// <summary>
        /// 关注按钮
        /// </summary>
        public const String GuanZhuButton = "819fd310-d038-47d1-af28-32bc11d1a064";
        /// <summary>
        /// 出入库按钮
        /// </summary>
        public const String InOutHouseButton = "819fd310-d038-427d1-af28-3dac11d1a064";
        /// <summary>
        /// 取消出入库按钮
        /// </summary>
        public const String CancelInOutHouseButton = "815fr310-d038-427d1-af28-3dac11d1a064";
        /// <summary>
        /// 签核按钮
        /// </summary>
        public const String ApprovalButton = "815frsdfedfd-af28-3dac11d1a064";
        /// <summary>
        /// 取消签核按钮
        /// </summary>
        public const String CancelApprovalButton = "815fr310-d03eefdsfsdfc11d1a064";
        /// <summary>
        /// 权限分配按钮
        /// </summary>
        public const String RightAssignButton = "7e39bce4-c49b-45c8-bcef-b4ad34e8683f";
        /// <summary>
        /// 初审按钮
        /// </summary>
        public const String PrimaryCheckButton = "d005609c-fc53-495c-9e70-dce30dd30b1d";
        /// <summary>
        /// 初审取消按钮
        /// </summary>
        public const String PrimaryCancelCheckButton = "92040adb-d88f-4931-a343-af10a8eb90e3";
        /// <summary>
        /// 终审按钮
        /// </summary>
        public const String UltimateCheckButton = "320d5173-4d52-4f75-bce3-6aeb2b2f412a";
        /// <summary>
        /// 终审取消按钮
        /// </summary>
        public const String UltimateCancelCheckButton = "0ef85f1d-7f13-4ec7-821d-0b91792bdd1a";
        /// <summary>
        /// 转为真实订单按钮
        /// </summary>
        public const String ChangeToTrueOrderButton = "{A0C5BD8B-D64E-40de-B18F-1FD46C8A9BCB}";
    }
}
