/*
 * Generates page markup for a popup date picker bound to one text box. InitCalendar emits a script
 * that creates a CalendarPopup object, ShowCalendar emits the link that opens it plus the hidden
 * DIV it draws into, and ShowDateCtrl joins script, asp:TextBox and link in that order. All three
 * derive IDs from the same control name by prefix, so the same name must be passed to each.
 */
namespace Soldetia.Common
{
	/// <summary>
	/// CtheApp 的摘要说明。
	/// </summary>
	public class CtheApp
	{
		public CtheApp()
		{
		}

		public static string InitCalendar(string CtrlName)
		{
			string sdiv ="DIV_"+ CtrlName;
			string sjs ="JS_"+ CtrlName;
			string sobj ="Obj_"+ CtrlName;
			string s  ="<script language=\"JavaScript\" id=\""+sjs
					   +"\">var "+sobj+" = new CalendarPopup(\""+sdiv+"\");"+sobj+".showYearNavigation();"+sobj+".showYearNavigationInput();</script>";

			
			
			return s;
		}
		public static string ShowCalendar(string CtrlName)
		{
			string slnk ="Link_"+ CtrlName;
			string sdiv ="DIV_"+CtrlName;
			string sobj ="Obj_"+ CtrlName;
			// The onClick handler finds the text box through document.all by the bare control name
			// and passes the link ID and the yyyy-MM-dd format to the object created by
			// InitCalendar.
			string s  ="<a href=\"#\"  onClick=\""+sobj
				      +".select(document.all."+CtrlName+",'"+slnk
				      +"','yyyy-MM-dd'); return false;\" title=\"Select Date\" name=\""+slnk+"\" id=\""+slnk
				      +"\"> <img src=\"images/calendar.gif\" border=\"0\"></a> <DIV ID=\""+sdiv+"\" STYLE=\"z-index:1000;position:absolute;visibility:hidden;background-color:white;layer-background-color:white;\"></DIV>";; 
			return s;
		}
		public static string ShowDateCtrl(string CtrlID,int Width,int type)
		{
			string CtrlName="";
			// Every type value, 1 or otherwise, leaves CtrlName equal to CtrlID.
			switch (type)
			{
				case 1:
					CtrlName=CtrlID;
					break;
				default:
					CtrlName=CtrlID;
					break;
			}
			
			string s=InitCalendar(CtrlName);
			s+="<asp:TextBox ID=\""+CtrlName+"\" runat=\"server\" Width=\""+Width+"px\"></asp:TextBox>";
			s+=ShowCalendar(CtrlName);
			return s;
		}
		public static string ShowDateCtrl(string CtrlID)
		{
			// Uses a width of 65px and type 0.
			return ShowDateCtrl(CtrlID,65,0);
		}

    }
}
