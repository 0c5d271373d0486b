/*
 * Shows one pending file transfer (icon, name, formatted size, comment) and runs it when the
 * submit link is clicked, either uploading a local file or downloading a server file through a new
 * FileClient. The constructor wires both links: submit calls Transfer, while cancel raises
 * CancelClick with the direction and file name and then removes the control from its parent. Host,
 * Port, FilePath and, for sending, SaveFile are read directly by Transfer, so they must be set
 * before the user clicks submit. When Transfer finishes, LinkLabelClick hands the closed
 * FileClient to the handler, which reads the outcome from its DataCode and ErrorMessage; the
 * control then removes itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Soldetia.Network;

namespace Soldetia.Calvitec.IM
{
    /// <summary>
    /// 文件传输控件：发送方上传到文件服务器，接收方下载到选择的位置，完成后引发 LinkLabelClick
    /// </summary>
    public partial class TransferFileControl : UserControl
    {
        #region 成员变量
        private bool _sendorreceive;
        private string _filename;
        private long _filesize;
        private string _host;
        private int _port;
        private string _filepath;
        private string _savefile;
        #endregion

        #region 事件
        /// <summary>
        /// 上传或下载完成
        /// </summary>
        public event EventHandler<LabelClickEventArgs> LinkLabelClick;

        /// <summary>
        /// 取消传输
        /// </summary>
        public event CancelClickEventHandler CancelClick;
        #endregion

        /// <summary>
        /// 构造文件传输控件
        /// </summary>
        /// <param name="sending">true 发送，false 接收</param>
        public TransferFileControl(bool sending)
        {
            InitializeComponent();
            // Goes through the property rather than the field so the submit link text is
            // overwritten to match the direction.
            this.SendOrReceive = sending;
            this.lnkSubmit.LinkClicked += (object sender, LinkLabelLinkClickedEventArgs e) =>
            {
                Transfer();
            };
            this.lnkCancel.LinkClicked += (object sender, LinkLabelLinkClickedEventArgs e) =>
            {
                if (CancelClick != null)
                    CancelClick(this, new CancelClickEventArgs(_sendorreceive, _filename));
                // Removal comes after the event, so CancelClick handlers still see the control
                // inside its parent.
                this.Parent.Controls.Remove(this);
            };
        }

        #region 属性
        /// <summary>
        /// true 发送，false 接收
        /// </summary>
        public bool SendOrReceive
        {
            get { return _sendorreceive; }
            set
            {
                _sendorreceive = value;
                this.lnkSubmit.Text = value ? "发送" : "接收";
            }
        }

        /// <summary>
        /// 文件图标
        /// </summary>
        public Image Image
        {
            get { return this.picIcon.Image; }
            set { this.picIcon.Image = value; }
        }

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName
        {
            get { return _filename; }
            set
            {
                _filename = value;
                this.lblFileName.Text = value;
            }
        }

        /// <summary>
        /// 说明(发送人)
        /// </summary>
        public string Comment
        {
            get { return this.lblComment.Text; }
            set { this.lblComment.Text = value; }
        }

        /// <summary>
        /// 文件大小(字节)
        /// </summary>
        public long FileSize
        {
            get { return _filesize; }
            set
            {
                _filesize = value;
                // Uses 1024-based units with one decimal: 500 gives "500 B", 1536 gives "1.5 KB",
                // 5242880 gives "5.0 MB"; sizes of 1 GB and above are still shown in MB.
                this.lblFileSize.Text = value < 1024 ? value + " B" :
                    value < 1024 * 1024 ? (value / 1024.0).ToString("0.0") + " KB" : (value / 1024.0 / 1024.0).ToString("0.0") + " MB";
            }
        }

        /// <summary>
        /// 文件服务器地址
        /// </summary>
        public string Host
        {
            get { return _host; }
            set { _host = value; }
        }

        /// <summary>
        /// 文件服务器端口(发送为上传端口，接收为下载端口)
        /// </summary>
        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }

        /// <summary>
        /// 发送为本地文件路径，接收为服务端路径
        /// </summary>
        public string FilePath
        {
            get { return _filepath; }
            set { _filepath = value; }
        }

        /// <summary>
        /// 服务端保存目录(发送)
        /// </summary>
        public string SaveFile
        {
            get { return _savefile; }
            // Transfer joins this value directly in front of the file name, so it has to carry its
            // own trailing separator.
            set { _savefile = value; }
        }
        #endregion

        /// <summary>
        /// 上传，或下载到用户选择的位置；完成后引发 LinkLabelClick 并移除控件
        /// </summary>
        private void Transfer()
        {
            string savePath = null;
            // Only receiving asks for a local target; if the dialog is dismissed, the method
            // returns before anything changes and the links stay enabled.
            if (!_sendorreceive)
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.FileName = _filename;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                savePath = dialog.FileName;
            }

            IFileClient fileClient = new FileClient();
            fileClient.Host = _host;
            fileClient.Port = _port;
            // Both links stay disabled while the transfer runs, so neither a second transfer nor a
            // cancel can start during it.
            this.lnkSubmit.Enabled = false;
            this.lnkCancel.Enabled = false;
            try
            {
                fileClient.Connect();
                if (_sendorreceive)
                {
                    fileClient.SendFileName = _filepath;
                    fileClient.SaveFileName = _savefile + _filename;
                    fileClient.SendFileBytes(fileClient.ClientSocket);
                }
                else
                {
                    fileClient.DownFile(fileClient.ClientSocket, _filepath, savePath);
                }
            }
            catch (Exception ex)
            {
                // Any exception is turned into the client's error code and message, so the rest of
                // the method handles every failure through DataCode alone.
                fileClient.DataCode = SynchronousSocket.ERRORCODE;
                fileClient.ErrorMessage = ex.Message;
            }
            finally
            {
                // Closing in finally releases the connection on success and on failure alike.
                fileClient.Close();
            }

            // Only a failed download is reported here; the links are re-enabled so the user can
            // retry. A send result, including an error, goes to the LinkLabelClick handler
            // instead.
            if (!_sendorreceive && fileClient.DataCode == SynchronousSocket.ERRORCODE)
            {
                MessageBox.Show(fileClient.ErrorMessage, "接收文件失败");
                this.lnkSubmit.Enabled = true;
                this.lnkCancel.Enabled = true;
                return;
            }

            if (LinkLabelClick != null)
                LinkLabelClick(this, new LabelClickEventArgs(_sendorreceive, _filename, _filesize, fileClient));
            // Removal follows the event, so handlers run while the control is still in its parent.
            this.Parent.Controls.Remove(this);
        }
    }
}
