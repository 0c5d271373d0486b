/*
 * Keeps references to a form's toolbar buttons and switches their Enabled flags together according
 * to a numeric form state. The form assigns whichever buttons it has through the properties, sets
 * FormState, then calls Run. Run picks the branch for that state. The branch sets each button it
 * names, directly or through small group helpers that all go through one null-tolerant setter.
 * Buttons a branch does not name keep whatever Enabled value they already had. The result of Run
 * therefore depends on both the current state and the states applied before it.
 */
using System.Windows.Forms;

namespace Soldetia.Common.BaseFunction
{
    /// <summary>
    /// 实现挂靠在父窗体上的ToolStripButton类
    /// </summary>
    public class ToolStripButtonInit
    {
        //实现控件挂靠，与父窗体中的某些控件的属性和状态绑定在一起
        //此外还有就是将父窗体中的功能权限在此控制
        #region 定义控件
        private ToolStripButton _printButton;
        /// <summary>
        /// Every button field starts as null and stays so until the form assigns it. SetCommonState
        /// skips null fields, so a form only needs to assign the buttons it actually shows.
        /// </summary>
        private ToolStripButton _previewButton;
        private ToolStripButton _addButton;
        private ToolStripButton _editButton;
        private ToolStripButton _deleteButton;
        private ToolStripButton _saveButton;
        private ToolStripButton _cancelsaveButton;
        private ToolStripButton _addrowButton;
        private ToolStripButton _deleterowButton;
        private ToolStripButton _checkButton;
        private ToolStripButton _cancelcheckButton;
        private ToolStripButton _openButton;
        private ToolStripButton _closeButton;
        private ToolStripButton _huizhiButton;
        private ToolStripButton _unhuizhiButton;
        private ToolStripButton _inouthouseButton;
        private ToolStripButton _cancelinouthouseButton;
        private ToolStripButton _firstButton;
        private ToolStripButton _previousButton;
        private ToolStripButton _nextButton;
        private ToolStripButton _lastButton;
        private ToolStripButton _queryButton;
        private ToolStripButton _refreshButton;
        private ToolStripButton _changecutypeButton;
        private ToolStripButton _changeprotectButton;
        private ToolStripButton _applyprotectButton;
        private ToolStripButton _changetoorderButton;
        private ToolStripButton _primarycheckButton;
        private ToolStripButton _primarycancelcheckButton;
        private ToolStripButton _ultimatecheckButton;
        private ToolStripButton _ultimatecancelcheckButton;
        private ToolStripButton _changetotrueorderButton;   //暂估单转换为正式订单
        /// <summary>
        /// Run never reads _exitButton, so its Enabled state is left entirely to the form.
        /// </summary>
        private ToolStripButton _exitButton;
        /// <summary>
        /// Like _exitButton, this field and the two below it are stored and returned but never
        /// touched by any branch of Run.
        /// </summary>
        private ToolStripButton _ApprovalButton;            //提交审核
        private ToolStripButton _cancelApprovalButton;      //取消审核
        private ToolStripButton _rightassignbutton;//权限分配
        #endregion
        #region 定义子控件属性
        /// <summary>
        /// 权限分配
        /// </summary>
        public ToolStripButton RightAssignButton
        {
            // The setter only stores the reference; Run leaves this button's Enabled value alone
            // in every state.
            set { _rightassignbutton = value; }
            get { return _rightassignbutton; }
        }
        /// <summary>
        /// 打印
        /// </summary>
        public ToolStripButton PrintButton
        {
            // Print is only switched together with Preview, through SetPrintStase, so the two
            // always end a Run with the same Enabled value when a branch names them.
            set { _printButton = value; }
            get { return _printButton; }
        }
        /// <summary>
        /// 预览
        /// </summary>
        public ToolStripButton PreviewButton
        {
            set { _previewButton = value; }
            get { return _previewButton; }
        }
        /// <summary>
        ///  增加
        /// </summary>
        public ToolStripButton AddButton
        {
            // Add, Edit and Delete are set one by one in almost every branch of Run, so they are
            // the buttons whose state depends least on earlier calls.
            set { _addButton = value; }
            get { return _addButton; }
        }
        /// <summary>
        /// 编辑
        /// </summary>
        public ToolStripButton EditButton
        {
            set { _editButton = value; }
            get { return _editButton; }
        }
        /// <summary>
        /// 删除
        /// </summary>
        public ToolStripButton DeleteButton
        {
            set { _deleteButton = value; }
            get { return _deleteButton; }
        }
        /// <summary>
        /// 保存
        /// </summary>
        public ToolStripButton SaveButton
        {
            set { _saveButton = value; }
            get { return _saveButton; }
        }
        /// <summary>
        /// 取消保存
        /// </summary>
        public ToolStripButton CancelSaveButton
        {
            // Cancel-save is grouped with Save, Add-row and Delete-row in SetSaveState, so these
            // four move together; only state 13 sets them individually, and to the same values.
            set { _cancelsaveButton = value; }
            get { return _cancelsaveButton; }
        }
        /// <summary>
        /// 增加行
        /// </summary>
        public ToolStripButton AddRowButton
        {
            set { _addrowButton = value; }
            get { return _addrowButton; }
        }
        /// <summary>
        /// 删除行
        /// </summary>
        public ToolStripButton DeleteRowButton
        {
            set { _deleterowButton = value; }
            get { return _deleterowButton; }
        }
        /// <summary>
        /// 审核
        /// </summary>
        public ToolStripButton CheckButton
        {
            // Check and Cancel-check are driven as a pair by SetCheckState, except in state 13,
            // which disables both directly.
            set { _checkButton = value; }
            get { return _checkButton; }
        }
        /// <summary>
        /// 取消审核
        /// </summary>
        public ToolStripButton CancelCheckButton
        {
            set { _cancelcheckButton = value; }
            get { return _cancelcheckButton; }
        }
        /// <summary>
        /// 打开
        /// </summary>
        public ToolStripButton OpenButton
        {
            set { _openButton = value; }
            get { return _openButton; }
        }
        /// <summary>
        /// 关闭
        /// </summary>
        public ToolStripButton CloseButton
        {
            set { _closeButton = value; }
            get { return _closeButton; }
        }
        /// <summary>
        /// 回执
        /// </summary>
        public ToolStripButton HuizhiButton
        {
            set { _huizhiButton = value; }
            get { return _huizhiButton; }
        }
        /// <summary>
        /// 取消回执
        /// </summary>
        public ToolStripButton UnhuizhiButton
        {
            set { _unhuizhiButton = value; }
            get { return _unhuizhiButton; }
        }
        /// <summary>
        /// 入库
        /// </summary>
        public ToolStripButton InOutHouseButton
        {
            // The in/out button and its cancel counterpart are only changed by SetHouseState.
            // States 10 to 13 and 100 and above never call it, so there these two keep their
            // earlier values.
            set { _inouthouseButton = value; }
            get { return _inouthouseButton; }
        }
        /// <summary>
        /// 取消入库
        /// </summary>
        public ToolStripButton CancelInOutHouseButton
        {
            set { _cancelinouthouseButton = value; }
            get { return _cancelinouthouseButton; }
        }
        /// <summary>
        /// 转变为催货
        /// </summary>
        public ToolStripButton ChangeCuTypeButton
        {
            set { _changecutypeButton = value; }
            get { return _changecutypeButton; }
        }
        /// <summary>
        /// 转变为保密
        /// </summary>
        public ToolStripButton ChangeProtectButton
        {
            // Run changes this button only in states 0, 1 and 10. Any other state leaves it as the
            // last of those branches set it.
            set { _changeprotectButton = value; }
            get { return _changeprotectButton; }
        }
        /// <summary>
        /// 申请保密
        /// </summary>
        public ToolStripButton ApplyProtectButton
        {
            // Only state 10 touches this button, and it only enables it. No branch of Run ever
            // disables it again.
            set { _applyprotectButton = value; }
            get { return _applyprotectButton; }
        }
        /// <summary>
        /// 第一条
        /// </summary>
        public ToolStripButton FirstButton
        {
            // First, Previous, Next and Last are switched as one group by SetFirstState, so they
            // never end up with different Enabled values from Run.
            set { _firstButton = value; }
            get { return _firstButton; }
        }
        /// <summary>
        /// 上一条
        /// </summary>
        public ToolStripButton PreviousButton
        {
            set { _previousButton = value; }
            get { return _previousButton; }
        }
        /// <summary>
        /// 下一条
        /// </summary>
        public ToolStripButton NextButton
        {
            set { _nextButton = value; }
            get { return _nextButton; }
        }
        /// <summary>
        /// 最后一条
        /// </summary>
        public ToolStripButton LastButton
        {
            set { _lastButton = value; }
            get { return _lastButton; }
        }
        /// <summary>
        /// 查询
        /// </summary>
        public ToolStripButton QueryButton
        {
            // Query and Refresh share one flag through SetQueryState.
            set { _queryButton = value; }
            get { return _queryButton; }
        }
        /// <summary>
        /// 刷新
        /// </summary>
        public ToolStripButton RefreshButton
        {
            set { _refreshButton = value; }
            get { return _refreshButton; }
        }
        /// <summary>
        /// 转变为正式订单
        /// </summary>
        public ToolStripButton ChangeToOrderButton
        {
            // Run sets this button only in states 0, 2, 100, 101 and 102; every other state leaves
            // it unchanged.
            set { _changetoorderButton = value; }
            get { return _changetoorderButton; }
        }
        /// <summary>
        /// 初审
        /// </summary>
        public ToolStripButton PrimaryCheckButton
        {
            // The primary and ultimate check buttons are changed only in state 0, which disables
            // them, and in states 110 to 115.
            set { _primarycheckButton = value; }
            get { return _primarycheckButton; }
        }
        /// <summary>
        /// 取消初审
        /// </summary>
        public ToolStripButton PrimaryCancelCheckButton
        {
            set { _primarycancelcheckButton = value; }
            get { return _primarycancelcheckButton; }
        }
        /// <summary>
        /// 终审
        /// </summary>
        public ToolStripButton UltimateCheckButton
        {
            set { _ultimatecheckButton = value; }
            get { return _ultimatecheckButton; }
        }
        /// <summary>
        /// 取消终审
        /// </summary>
        public ToolStripButton UltimateCancelCheckButton
        {
            set { _ultimatecancelcheckButton = value; }
            get { return _ultimatecancelcheckButton; }
        }
        /// <summary>
        /// 将暂估单转变为正式单
        /// </summary>
        public ToolStripButton ChangeToTrueOrderButton
        {
            // Like the primary and ultimate check buttons, this one is set only in state 0 and
            // states 110 to 115.
            set { _changetotrueorderButton = value; }
            get { return _changetotrueorderButton; }
        }
        /// <summary>
        /// 退出
        /// </summary>
        public ToolStripButton ExitButton
        {
            set { _exitButton = value; }
            get { return _exitButton; }
        }
        /// <summary>
        /// 提交审核
        /// </summary>
        public ToolStripButton ApprovalButton
        {
            set { _ApprovalButton = value; }
            get { return _ApprovalButton; }
        }
        /// <summary>
        /// 取消审核
        /// </summary>
        public ToolStripButton CancelApprovalButton
        {
            set { _cancelApprovalButton = value; }
            get { return _cancelApprovalButton; }
        }
        #endregion
        #region 按钮状态
        /// <summary>
        /// Starts at 0, so calling Run before FormState is assigned applies the state-0 layout.
        /// </summary>
        private int _formState = 0;
        /// <summary>
        /// Creates an instance with no buttons attached. A Run at this point changes nothing,
        /// because every field is null and SetCommonState ignores null.
        /// </summary>
        public ToolStripButtonInit()
        { }
        /// <summary>
        /// 按钮控件可用性控制模块
        /// </summary>
        /// <param name="ct"></param>
        /// <param name="state"></param>
        private void SetCommonState(ToolStripButton ct, bool state)
        {
            // The null check lets every branch name buttons unconditionally, even on forms that
            // never assigned them. A missing button is simply skipped instead of throwing.
            if (ct != null)
                ct.Enabled = state;
        }
        /// <summary>
        /// 窗口状态
        /// 0正常状态无用户进入状态
        /// 1用户进入状态
        /// 2新增状态
        /// 3编辑状态
        /// 4保存后变成特殊状态
        /// 5审核状态
        /// 6已审状态且可作废
        /// 7在审核中
        /// 8无效状态
        /// 9暂停状态
        /// 10正常-无添加修改删
        /// 11正常-审核-有删除 按时必须检测条件是否为未审核或已审核未终审
        /// 12暂停
        /// 13查询之后只可选择编辑
        /// 100用户进入状态-正常-无添加修改删
        /// 101用户进入状态-可审核
        /// 102用户进入状态-已审核
        /// 110用户进入状态-正常-初审
        /// 111用户进入状态-可审核-初审
        /// 112用户进入状态-已审核-初审
        /// 113用户进入状态-正常-终审
        /// 114用户进入状态-可审核-终审
        /// 115用户进入状态-已审核-终审
        /// 
        /// </summary>
        public int FormState
        {
            // Assigning a new value does not touch any button. The layout only changes when Run is
            // called afterwards. A value with no branch in Run, such as 14 or 200, makes Run a
            // no-op.
            set { _formState = value; }
            get { return _formState; }
        }
        /// <summary>
        /// 审核控制
        /// </summary>
        /// <param name="state"></param>
        private void SetCheckState(int state)
        {
            // 1 enables only Check, 2 enables only Cancel-check, and 3 disables both. Any other
            // value leaves both buttons as they were.
            switch (state)
            {
                case 1://可审核，不已审核
                    SetCommonState(_checkButton, true);
                    SetCommonState(_cancelcheckButton, false);
                    break;
                case 2://不可审核已审核
                    SetCommonState(_checkButton, false);
                    SetCommonState(_cancelcheckButton, true);
                    break;
                case 3://不可审核不可审核
                    SetCommonState(_checkButton, false);
                    SetCommonState(_cancelcheckButton, false);
                    break;
            }
        }
        /// <summary>
        /// 打印控制
        /// </summary>
        /// <param name="state"></param>
        private void SetPrintStase(int state)
        {
            // 1 enables Print and Preview and 2 disables both. Any other code changes nothing.
            switch (state)
            {
                case 1://打印预览可用
                    SetCommonState(_printButton, true);
                    SetCommonState(_previewButton, true);
                    break;
                case 2://打印预览不可用
                    SetCommonState(_printButton, false);
                    SetCommonState(_previewButton, false);
                    break;
            }
        }
        /// <summary>
        /// 保存控制
        /// </summary>
        /// <param name="state"></param>
        private void SetSaveState(int state)
        {
            // Save, Add-row, Delete-row and Cancel-save are switched as one unit. Only code 1
            // (enable all) and code 2 (disable all) have an effect.
            switch (state)
            {
                case 1://可保存
                    SetCommonState(_saveButton, true);
                    SetCommonState(_addrowButton, true);
                    SetCommonState(_deleterowButton, true);
                    SetCommonState(_cancelsaveButton, true);
                    break;
                case 2://不可保存
                    SetCommonState(_saveButton, false);
                    SetCommonState(_addrowButton, false);
                    SetCommonState(_deleterowButton, false);
                    SetCommonState(_cancelsaveButton, false);
                    break;
            }
        }
        /// <summary>
        /// 导航控制
        /// </summary>
        /// <param name="state"></param>
        private void SetFirstState(int state)
        {
            // Code 1 enables all four navigation buttons and code 2 disables them. Other codes do
            // nothing.
            switch (state)
            {
                case 1://可导航
                    SetCommonState(_firstButton, true);
                    SetCommonState(_previousButton, true);
                    SetCommonState(_nextButton, true);
                    SetCommonState(_lastButton, true);
                    break;
                case 2://不可导航
                    SetCommonState(_firstButton, false);
                    SetCommonState(_previousButton, false);
                    SetCommonState(_nextButton, false);
                    SetCommonState(_lastButton, false);
                    break;
            }
        }
        /// <summary>
        /// 入库状态控制
        /// </summary>
        /// <param name="state"></param>
        private void SetHouseState(int state)
        {
            // The codes mirror SetCheckState. 1 enables only the in/out button, 2 enables only its
            // cancel button, and 3 disables both.
            switch (state)
            {
                case 1://可入库。不适消库
                    SetCommonState(_inouthouseButton, true);
                    SetCommonState(_cancelinouthouseButton, false);
                    break;
                case 2://不可入库。可适消库
                    SetCommonState(_inouthouseButton, false);
                    SetCommonState(_cancelinouthouseButton, true);
                    break;
                case 3://不可入库。不可适消库
                    SetCommonState(_inouthouseButton, false);
                    SetCommonState(_cancelinouthouseButton, false);
                    break;
            }
        }
        /// <summary>
        /// 查询刷新控制模块
        /// </summary>
        /// <param name="state"></param>
        private void SetQueryState(bool state)
        {
            // Unlike the other group helpers, this takes a bool and always writes both buttons.
            SetCommonState(_queryButton, state);
            SetCommonState(_refreshButton, state);
        }
        /// <summary>
        /// Applies the branch matching _formState. Only the buttons a branch names are written. For
        /// example, state 0 disables the primary-check button; a later Run in state 1 does not name
        /// it, so it stays disabled. The order of calls inside one branch does not matter, because
        /// no two calls in a branch write the same button.
        /// </summary>
        public void Run()
        {
            //根据窗口中的状态生成对应的控制状态
            switch (_formState)
            {
                // State 0 disables almost every button, yet it calls SetSaveState(1), so Save,
                // Add-row, Delete-row and Cancel-save end up enabled. It is the only branch that
                // passes 1 to SetSaveState.
                case 0://正常状态无用户进入状态
                    SetPrintStase(2);
                    SetCommonState(_addButton, false);
                    SetCommonState(_editButton, false);
                    SetCommonState(_deleteButton, false);
                    SetSaveState(1);
                    SetCheckState(3);
                    SetHouseState(3);
                    SetFirstState(2);
                    SetCommonState(_closeButton, false);
                    SetCommonState(_openButton, false);
                    SetCommonState(_huizhiButton, false);
                    SetCommonState(_unhuizhiButton, false);
                    SetQueryState(false);
                    SetCommonState(_changeprotectButton, false);
                    SetCommonState(_changecutypeButton, false);
                    SetCommonState(_changetoorderButton, false);
                    SetCommonState(_primarycheckButton, false);
                    SetCommonState(_primarycancelcheckButton, false);
                    SetCommonState(_ultimatecheckButton, false);
                    SetCommonState(_ultimatecancelcheckButton, false);
                    SetCommonState(_changetotrueorderButton, false);
                    break;
                // Add, Edit and Delete are enabled, the save group is disabled, Check is available
                // but Cancel-check is not, and navigation and query are on. This is also one of
                // the three states that enable ChangeProtect and ChangeCuType.
                case 1://用户进入状态
                    SetPrintStase(1);
                    SetCommonState(_addButton, true);
                    SetCommonState(_editButton, true);
                    SetCommonState(_deleteButton, true);
                    SetSaveState(2);
                    SetCheckState(1);
                    SetHouseState(3);
                    SetFirstState(1);
                    SetCommonState(_closeButton, true);
                    SetCommonState(_openButton, false);
                    SetCommonState(_huizhiButton, false);
                    SetCommonState(_unhuizhiButton, false);
                    SetCommonState(_changeprotectButton, true);
                    SetCommonState(_changecutypeButton, true);
                    SetQueryState(true);
                    break;
                // Only Add is left among Add, Edit and Delete. SetCheckState(2) leaves just
                // Cancel-check enabled, and SetHouseState(1) leaves just the in/out button
                // enabled. This branch also enables ChangeToOrder.
                case 2://新增状态
                    SetPrintStase(1);
                    SetCommonState(_addButton, true);
                    SetCommonState(_editButton, false);
                    SetCommonState(_deleteButton, false);
                    SetSaveState(2);
                    SetCheckState(2);
                    SetHouseState(1);
                    SetFirstState(1);
                    SetCommonState(_closeButton, true);
                    SetCommonState(_openButton, false);
                    SetCommonState(_huizhiButton, false);
                    SetCommonState(_unhuizhiButton, false);
                    SetCommonState(_changetoorderButton, true);
                    SetQueryState(true);
                    break;
                // Same as state 2 except that both check buttons are disabled, only the cancel
                // in/out button is enabled, and ChangeToOrder is not written.
                case 3://编辑
                    SetPrintStase(1);
                    SetCommonState(_addButton, true);
                    SetCommonState(_editButton, false);
                    SetCommonState(_deleteButton, false);
                    SetSaveState(2);
                    SetCheckState(3);
                    SetHouseState(2);
                    SetFirstState(1);
                    SetCommonState(_closeButton, true);
                    SetCommonState(_openButton, false);
                    SetCommonState(_huizhiButton, false);
                    SetCommonState(_unhuizhiButton, false);
                    SetQueryState(true);
                    break;
                // This is the branch that enables Open while disabling Close, with both check and
                // both in/out buttons disabled.
                case 4://保存后变成特殊状态
                    SetPrintStase(1);
                    SetCommonState(_addButton, true);
                    SetCommonState(_editButton, false);
                    SetCommonState(_deleteButton, false);
                    SetSaveState(2);
                    SetCheckState(3);
                    SetHouseState(3);
                    SetFirstState(1);
                    SetCommonState(_closeButton, false);
                    SetCommonState(_openButton, true);
                    SetCommonState(_huizhiButton, false);
                    SetCommonState(_unhuizhiButton, false);
                    SetQueryState(true);
                    break;
                // Add, Edit and Delete are all on and Check is available. Close and Open are both
                // off, and the in/out pair is disabled.
                case 5://审核状态
                    SetPrintStase(1);
                    SetCommonState(_addButton, true);
                    SetCommonState(_editButton, true);
                    SetCommonState(_deleteButton, true);
                    SetSaveState(2);
                    SetCheckState(1);
                    SetHouseState(3);
                    SetFirstState(1);
                    SetCommonState(_closeButton, false);
                    SetCommonState(_openButton, false);
                    SetCommonState(_huizhiButton, false);
                    SetCommonState(_unhuizhiButton, false);
                    SetQueryState(true);
                    break;
                // Only Add and Cancel-check remain among the record actions. Navigation is
                // switched off here while query stays on.
                case 6://已审核状态，可作废
                    SetPrintStase(1);
                    SetCommonState(_addButton, true);
                    SetCommonState(_editButton, false);
                    SetCommonState(_deleteButton, false);
                    SetSaveState(2);
                    SetCheckState(2);
                    SetHouseState(2);
                    SetFirstState(2);
                    SetCommonState(_closeButton, false);
                    SetCommonState(_openButton, false);
                    SetCommonState(_huizhiButton, false);
                    SetCommonState(_unhuizhiButton, false);
                    SetQueryState(true);
                    break;
                // Same as state 6 except that Edit and Delete are enabled.
                case 7://提交之后审核状态
                    SetPrintStase(1);
                    SetCommonState(_addButton, true);
                    SetCommonState(_editButton, true);
                    SetCommonState(_deleteButton, true);
                    SetSaveState(2);
                    SetCheckState(2);
                    SetHouseState(2);
                    SetFirstState(2);
                    SetCommonState(_closeButton, false);
                    SetCommonState(_openButton, false);
                    SetCommonState(_huizhiButton, false);
                    SetCommonState(_unhuizhiButton, false);
                    SetQueryState(true);
                    break;
                // Delete is the only one of Add, Edit and Delete left on. Navigation and query are
                // both switched off.
                case 8:
                    SetPrintStase(1);
                    SetCommonState(_addButton, false);
                    SetCommonState(_editButton, false);
                    SetCommonState(_deleteButton, true);
                    SetSaveState(2);
                    SetCheckState(2);
                    SetHouseState(2);
                    SetFirstState(2);
                    SetCommonState(_closeButton, false);
                    SetCommonState(_openButton, false);
                    SetCommonState(_huizhiButton, false);
                    SetCommonState(_unhuizhiButton, false);
                    SetQueryState(false);
                    break;
                // Mirrors state 8, but with Edit as the only one of Add, Edit and Delete enabled.
                case 9:
                    SetPrintStase(1);
                    SetCommonState(_addButton, false);
                    SetCommonState(_editButton, true);
                    SetCommonState(_deleteButton, false);
                    SetSaveState(2);
                    SetCheckState(2);
                    SetHouseState(2);
                    SetFirstState(2);
                    SetCommonState(_closeButton, false);
                    SetCommonState(_openButton, false);
                    SetCommonState(_huizhiButton, false);
                    SetCommonState(_unhuizhiButton, false);
                    SetQueryState(false);
                    break;
                // Disables print, record, save, check, navigation and query, and enables
                // ApplyProtect. The in/out, Open, Close and receipt buttons are not written, so
                // they keep their previous values.
                case 10://正常-无添加修改删
                    {
                        SetPrintStase(2);
                        SetCommonState(_addButton, false);
                        SetCommonState(_editButton, false);
                        SetCommonState(_deleteButton, false);
                        SetSaveState(2);
                        SetCheckState(3);
                        SetFirstState(2);
                        SetQueryState(false);
                        SetCommonState(_changeprotectButton, false);
                        SetCommonState(_changecutypeButton, false);
                        SetCommonState(_applyprotectButton, true);
                    }
                    break;
                // Delete and Check stay usable while everything else it names is off. The in/out,
                // Open and Close buttons are not written here.
                case 11://正常-审核-有删除
                    {
                        SetPrintStase(2);
                        SetCommonState(_addButton, false);
                        SetCommonState(_editButton, false);
                        SetCommonState(_deleteButton, true);
                        SetSaveState(2);
                        SetCheckState(1);
                        SetFirstState(2);
                        SetQueryState(false);
                    }
                    break;
                // Like state 11 but with Delete off, Close disabled and Open enabled.
                case 12://暂停
                    {
                        SetPrintStase(2);
                        SetCommonState(_addButton, false);
                        SetCommonState(_editButton, false);
                        SetCommonState(_deleteButton, false);
                        SetSaveState(2);
                        SetCheckState(1);
                        SetFirstState(2);
                        SetCommonState(_closeButton, false);
                        SetCommonState(_openButton, true);
                        SetQueryState(false);
                    }
                    break;
                // Writes the save group and the two check buttons one by one. The effect equals
                // SetSaveState(2) plus SetCheckState(3), leaving every button this branch names
                // disabled.
                case 13://查询-只能编辑
                    {
                        SetPrintStase(2);
                        SetCommonState(_addButton, false);
                        SetCommonState(_editButton, false);
                        SetCommonState(_deleteButton, false);
                        SetCommonState(_saveButton, false);
                        SetCommonState(_addrowButton, false);
                        SetCommonState(_deleterowButton, false);
                        SetCommonState(_cancelsaveButton, false);
                        SetCommonState(_checkButton, false);
                        SetCommonState(_cancelcheckButton, false);
                        SetFirstState(2);
                        SetQueryState(false);
                    }
                    break;
                // States 100 to 115 never write print, navigation or query buttons, so those keep
                // whatever an earlier Run left. Here Add, Edit and Delete are on, only Check is
                // available, and ChangeToOrder, Close and Open are off.
                case 100://正常-无添加修改删
                    {
                        SetCommonState(_addButton, true);
                        SetCommonState(_editButton, true);
                        SetCommonState(_deleteButton, true);
                        SetSaveState(2);
                        SetCheckState(1);
                        SetCommonState(_changetoorderButton, false);
                        SetCommonState(_closeButton, false);
                        SetCommonState(_openButton, false);
                    }
                    break;
                // Only Add among the record actions, with only Cancel-check available.
                // ChangeToOrder and Close are enabled here and Open is disabled.
                case 101://用户进入状态-可审核
                    {
                        SetCommonState(_addButton, true);
                        SetCommonState(_editButton, false);
                        SetCommonState(_deleteButton, false);
                        SetSaveState(2);
                        SetCheckState(2);
                        SetCommonState(_changetoorderButton, true);
                        SetCommonState(_closeButton, true);
                        SetCommonState(_openButton, false);
                    }
                    break;
                // Both check buttons are disabled. Open is the only one of ChangeToOrder, Close
                // and Open left enabled.
                case 102://用户进入状态-已审核
                    {
                        SetCommonState(_addButton, true);
                        SetCommonState(_editButton, false);
                        SetCommonState(_deleteButton, false);
                        SetSaveState(2);
                        SetCheckState(3);
                        SetCommonState(_changetoorderButton, false);
                        SetCommonState(_closeButton, false);
                        SetCommonState(_openButton, true);
                    }
                    break;
                // States 110 to 115 drive the primary and ultimate check buttons and never call
                // SetCheckState, so plain Check and Cancel-check keep their earlier values. In
                // this state, only primary check is enabled among the five review buttons.
                case 110://用户进入状态-正常-初审
                    {
                        SetCommonState(_addButton, true);
                        SetCommonState(_editButton, true);
                        SetCommonState(_deleteButton, true);
                        SetSaveState(2);
                        SetCommonState(_primarycheckButton, true);
                        SetCommonState(_primarycancelcheckButton, false);
                        SetCommonState(_ultimatecheckButton, false);
                        SetCommonState(_ultimatecancelcheckButton, false);
                        SetCommonState(_changetotrueorderButton, false);
                    }
                    break;
                // Primary check, its cancel, and ultimate check are all enabled. Ultimate cancel
                // and ChangeToTrueOrder are off.
                case 111://用户进入状态-可审核-初审
                    {
                        SetCommonState(_addButton, true);
                        SetCommonState(_editButton, false);
                        SetCommonState(_deleteButton, false);
                        SetSaveState(2);
                        SetCommonState(_primarycheckButton, true);
                        SetCommonState(_primarycancelcheckButton, true);
                        SetCommonState(_ultimatecheckButton, true);
                        SetCommonState(_ultimatecancelcheckButton, false);
                        SetCommonState(_changetotrueorderButton, false);
                    }
                    break;
                // Both primary buttons are enabled and both ultimate buttons are disabled.
                case 112://用户进入状态-已审核-初审
                    {
                        SetCommonState(_addButton, true);
                        SetCommonState(_editButton, false);
                        SetCommonState(_deleteButton, false);
                        SetSaveState(2);
                        SetCommonState(_primarycheckButton, true);
                        SetCommonState(_primarycancelcheckButton, true);
                        SetCommonState(_ultimatecheckButton, false);
                        SetCommonState(_ultimatecancelcheckButton, false);
                        SetCommonState(_changetotrueorderButton, false);
                    }
                    break;
                // Both ultimate buttons are enabled together with ChangeToTrueOrder, and both
                // primary buttons are disabled. This is the only branch that enables
                // ChangeToTrueOrder.
                case 113://用户进入状态-正常-终审
                    {
                        SetCommonState(_addButton, true);
                        SetCommonState(_editButton, false);
                        SetCommonState(_deleteButton, false);
                        SetSaveState(2);
                        SetCommonState(_primarycheckButton, false);
                        SetCommonState(_primarycancelcheckButton, false);
                        SetCommonState(_ultimatecheckButton, true);
                        SetCommonState(_ultimatecancelcheckButton, true);
                        SetCommonState(_changetotrueorderButton, true);
                    }
                    break;
                // Same as state 113 except that ChangeToTrueOrder is disabled.
                case 114://用户进入状态-可审核-终审
                    {
                        SetCommonState(_addButton, true);
                        SetCommonState(_editButton, false);
                        SetCommonState(_deleteButton, false);
                        SetSaveState(2);
                        SetCommonState(_primarycheckButton, false);
                        SetCommonState(_primarycancelcheckButton, false);
                        SetCommonState(_ultimatecheckButton, true);
                        SetCommonState(_ultimatecancelcheckButton, true);
                        SetCommonState(_changetotrueorderButton, false);
                    }
                    break;
                // Every review button is disabled. SetSaveState(2) comes last here, but it writes
                // a different set of buttons, so the order changes nothing.
                case 115://用户进入状态-已审核-终审
                    {
                        SetCommonState(_addButton, true);
                        SetCommonState(_editButton, false);
                        SetCommonState(_deleteButton, false);
                        SetCommonState(_primarycheckButton, false);
                        SetCommonState(_primarycancelcheckButton, false);
                        SetCommonState(_ultimatecheckButton, false);
                        SetCommonState(_ultimatecancelcheckButton, false);
                        SetCommonState(_changetotrueorderButton, false);
                        SetSaveState(2);
                    }
                    break;
                // States 103 to 109 are listed with empty bodies, so Run leaves every button
                // unchanged for them, exactly as for a value with no branch at all.
                case 103:
                    break;
                case 104:
                    break;
                case 105:
                    break;
                case 106:
                    break;
                case 107:
                    break;
                case 108:
                    break;
                case 109:
                    break;
            }
        }
        #endregion
    }
}
