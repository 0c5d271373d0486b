/*
 * Groups page controls by role and switches them between two modes. SetKeyState(true), exposed as
 * SetKeyEnabledState, enables the "enabled" key lists, disables the "disabled" key lists and
 * disables the input lists; false does the opposite. SetInputClear resets input values,
 * BindValueToControl writes values from a control-to-value Hashtable into the controls, and
 * SetKeyEnforceDisable disables a separate list. If a control also sits in another list,
 * SetKeyEnforceDisable must run after SetKeyState for its disabling to last. Every list is kept in
 * two forms, one for WebControls and one for HtmlControls.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Soldetia.Common
{
    public sealed class ListControls:ControlRender
    {

        #region field

        /// <summary>
        /// Each role has a WebControl list and an HtmlControl list because the two families switch
        /// state through different members: Enabled versus Disabled.
        /// </summary>
        private List<WebControl> _keyEnabledWebControl = new List<WebControl>();
        private List<HtmlControl> _keyEnabledHtmlControl = new List<HtmlControl>();


        private List<WebControl> _keyDisabledWebControl = new List<WebControl>();
        private List<HtmlControl> _keyDisabledHtmlControl = new List<HtmlControl>();

        private List<WebControl> _inputWebControl = new List<WebControl>();
        private List<HtmlControl> _inputHtmlControl = new List<HtmlControl>();

        /// <summary>
        /// Keys are the controls to fill; values are what BindValueToControl writes into them.
        /// </summary>
        private Hashtable _needBindControl = new Hashtable();

        /// <summary>
        /// Only SetKeyEnforceDisable reads these lists, and nothing in this class re-enables them.
        /// </summary>
        private List<WebControl> _keyEnforceDisableWebControl = new List<WebControl>();
        private List<HtmlControl> _keyEnforceDisableHtmlControl = new List<HtmlControl>();

        #endregion

        #region property

        /// <summary>
        /// 无论增加还是编辑，都可用的按键列表（System.Web.UI.WebControls）
        /// </summary>
        public List<WebControl> KeyEnabledWebControl
        {
            get { return _keyEnabledWebControl; }
            // The setters replace the whole list. The methods read the backing fields on each
            // call, so a replaced list takes effect on the next call.
            set { _keyEnabledWebControl = value; }
        }

        /// <summary>
        /// 无论增加还是编辑，都可用的按键列表（System.Web.UI.HtmlControls）
        /// </summary>
        public List<HtmlControl> KeyEnabledHtmlControl
        {
            get { return _keyEnabledHtmlControl; }
            set { _keyEnabledHtmlControl = value; }
        }

        /// <summary>
        /// 无论增加还是编辑，都禁用的按键列表（System.Web.UI.WebControls）
        /// </summary>
        public List<WebControl> KeyDisabledWebControl
        {
            get { return _keyDisabledWebControl; }
            set { _keyDisabledWebControl = value; }
        }

        /// <summary>
        /// 无论增加还是编辑，都禁用的按键列表（System.Web.UI.HtmlControls）
        /// </summary>
        public List<HtmlControl> KeyDisabledHtmlControl
        {
            get { return _keyDisabledHtmlControl; }
            set { _keyDisabledHtmlControl = value; }
        }

        /// <summary>
        /// 输入控件列表（System.Web.UI.WebControls）
        /// </summary>
        public List<WebControl> InputWebControl
        {
            get { return _inputWebControl; }
            set { _inputWebControl = value; }
        }

        /// <summary>
        /// 输入控件列表（System.Web.UI.HtmlControls）
        /// </summary>
        public List<HtmlControl> InputHtmlControl
        {
            get { return _inputHtmlControl; }
            set { _inputHtmlControl = value; }
        }

        /// <summary>
        /// 需要绑定的控件列表
        /// </summary>
        public Hashtable NeedBindControl
        {
            get { return _needBindControl; }
            set { _needBindControl = value; }
        }

        /// <summary>
        /// 系统强制禁用的控件（WebControls）
        /// </summary>
        public List<WebControl> KeyEnforceDisableWebControl
        {
            get { return _keyEnforceDisableWebControl; }
            set { _keyEnforceDisableWebControl = value; }
        }

        /// <summary>
        /// 系统强制禁用的控件（HtmlControls）
        /// </summary>
        public List<HtmlControl> KeyEnforceDisableHtmlControl
        {
            get { return _keyEnforceDisableHtmlControl; }
            set { _keyEnforceDisableHtmlControl = value; }
        }

        #endregion

        #region public method

        public void SetKeyEnabledState()
        {
            SetKeyState(true);
        }

        public void SetKeyDisabledState()
        {
            SetKeyState(false);
        }

        public void SetInputClear()
        {
            // Dispatch is on the exact runtime type name, so subclasses of these controls and
            // unlisted types are skipped without change.
            Type type = null;

            if (_inputHtmlControl.Count > 0)
            {
                foreach (HtmlControl hc in _inputHtmlControl)
                {
                    type = hc.GetType();
                    switch (type.Name)
                    {
                        case "HtmlInputCheckBox":
                            ((HtmlInputCheckBox)hc).Checked = false;
                            break;
                        case "HtmlInputText":
                            ((HtmlInputText)hc).Value = "";
                            break;
                        case "HtmlInputPassword":
                            ((HtmlInputPassword)hc).Value = "";
                            break;
                        case "HtmlInputFile":
                            ((HtmlInputFile)hc).Value = "";
                            break;
                        case "HtmlInputRadioButton":
                            ((HtmlInputRadioButton)hc).Checked = false;
                            break;
                        // Selects the first option rather than clearing the selection.
                        case "HtmlSelect":
                            ((HtmlSelect)hc).SelectedIndex = 0;
                            break;
                        case "HtmlInputHidden":
                            ((HtmlInputHidden)hc).Value = "";
                            break;
                    }
                }
            }

            if (_inputWebControl.Count > 0)
            {
                foreach (WebControl wc in _inputWebControl)
                {
                    type = wc.GetType();

                    switch (type.Name)
                    {
                        case "TextBox":
                            ((TextBox)wc).Text = "";
                            break;
                        case "DropDownList":
                            ((DropDownList)wc).SelectedIndex = 0;
                            break;
                        case "RadioButton":
                            ((RadioButton)wc).Checked = false;
                            break;
                    }
                }
            }
        }

        public void BindValueToControl()
        {
            Type type = null;

            // Hashtable enumeration order is not defined, so controls are filled in no fixed
            // order. Each listed case calls ToString on the value or converts it, so values must
            // not be null.
            foreach (DictionaryEntry de in _needBindControl)
            {
                type = de.Key.GetType();
                switch (type.Name)
                {
//System.Web.UI.WebControls
                    case "TextBox":
                        ((TextBox)de.Key).Text = de.Value.ToString();
                        break;
                    case "DropDownList":
                        ((DropDownList)de.Key).SelectedValue = de.Value.ToString();
                        break;
                    // Convert.ToBoolean accepts a bool, the strings "True"/"False", or a number,
                    // where any non-zero number gives true.
                    case "RadioButton":
                        ((RadioButton)de.Key).Checked = Convert.ToBoolean(de.Value);
                        break;
                    case "RadioButtonList":
                        ((RadioButtonList)de.Key).SelectedValue = de.Value.ToString();
                        break;
                    // Only a value whose text is exactly "1" checks the box; "True", "0" and
                    // anything else leave it unchecked.
                    case "CheckBox":
                        ((CheckBox)de.Key).Checked = ((de.Value.ToString() == "1") ? true : false);
                        break;
                    case "Image":
                        ((Image)de.Key).ImageUrl = de.Value.ToString();
                        break;
                    // The value must be a DataTable; its DefaultView is bound at once.
                    case "GridView":
                        ((GridView)de.Key).DataSource = ((DataTable)de.Value).DefaultView;
                        ((GridView)de.Key).DataBind();
                        break;
                    // An EditCommandColumn key is matched and left unchanged.
                    case "EditCommandColumn":
                        break;
//System.Web.UI.HtmlControls
                    case "HtmlInputText":
                        ((HtmlInputText)de.Key).Value = de.Value.ToString();
                        break;
                    case "HtmlInputHidden":
                        ((HtmlInputHidden)de.Key).Value = de.Value.ToString();
                        break;
                    case "HtmlInputCheckBox":
                        ((HtmlInputCheckBox)de.Key).Checked = (de.Value.ToString() == "1" ? true : false);
                        break;
                    case "HtmlSelect":
                        ((HtmlSelect)de.Key).Value = de.Value.ToString();
                        break;
                }
            }

        }

        public void SetKeyEnforceDisable()
        {
            // Only disables. Because this runs separately from SetKeyState, calling it last keeps
            // these controls disabled even if they also appear in the other lists.
            if (_keyEnforceDisableHtmlControl.Count > 0)
            {
                foreach (HtmlControl hc in _keyEnforceDisableHtmlControl)
                {
                    hc.Disabled = true;
                }
            }


            if (_keyEnforceDisableWebControl.Count > 0)
            {
                foreach (WebControl wc in _keyEnforceDisableWebControl)
                {
                    wc.Enabled = false;
                }
            }
        }


        #endregion

        #region private method

        /// <summary>
        /// With state=true, the enabled key lists are enabled, the disabled key lists are disabled
        /// and inputs are disabled (a view mode). With state=false, each of these flips, so inputs
        /// become editable.
        /// </summary>
        private void SetKeyState(bool state)
        {
            if (_keyEnabledHtmlControl.Count > 0)
            {
                foreach (HtmlControl hc in _keyEnabledHtmlControl)
                {
                    hc.Disabled = !state;
                    if (state)
                    {
                        // Style.Value replaces the whole inline style string with the hand cursor.
                        // The cursor is only set when a control becomes enabled and is not removed
                        // when it is disabled again.
                        hc.Style.Value = "CURSOR: hand;";
                    }
                }
            }

            if (_keyEnabledWebControl.Count > 0)
            {
                foreach (WebControl wc in _keyEnabledWebControl)
                {
                    wc.Enabled = state;
                    if (state)
                    {
                        wc.Style.Value = "CURSOR: hand;";
                    }
                }
            }

            if (_keyDisabledHtmlControl.Count > 0)
            {
                foreach (HtmlControl hc in _keyDisabledHtmlControl)
                {
                    hc.Disabled = state;
                    if (!state)
                    {
                        hc.Style.Value = "CURSOR: hand;";
                    }
                }
            }

            if (_keyDisabledWebControl.Count > 0)
            {
                foreach (WebControl wc in _keyDisabledWebControl)
                {
                    wc.Enabled = !state;
                    if (!state)
                    {
                        wc.Style.Value = "CURSOR: hand;";
                    }
                }
            }

            if (_inputHtmlControl.Count > 0)
            {
                foreach (HtmlControl hc in _inputHtmlControl)
                {
                    // HtmlControl uses Disabled and WebControl uses Enabled, hence the opposite
                    // sign from the WebControl loop below for the same outcome.
                    hc.Disabled = state;
                }
            }

            if (_inputWebControl.Count > 0)
            {
                foreach (WebControl wc in _inputWebControl)
                {
                    wc.Enabled = !state;
                }
            }
        }

        #endregion
    }
}
