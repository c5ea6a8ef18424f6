/*
 * Event data that holds a TextBox reference and message and command strings exactly as passed.
 */
namespace nicoView2 {
	public class SendChatEventArgs: System.EventArgs {
		public System.Windows.Forms.TextBox _msgfld;
		public string _msg,_cmd;
		public SendChatEventArgs(System.Windows.Forms.TextBox fld, string msg, string cmd) { _msgfld=fld; _msg=msg; _cmd=cmd; }
	}
}
