/*
 * A settings form for automatic replies, whose grid binds to convItem rows. MsgSend posts an owner
 * comment through the plugin host, but only for the broadcast owner when posting is allowed.
 */
using System;
using System.Windows.Forms;
using valrodexPlugin2;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace autoResponse;

[DesignerGenerated]
public partial class conv : Form
{
    /// <summary>
    /// Must be assigned before MsgSend is called, because MsgSend dereferences it without a check.
    /// </summary>
    public IPluginHost _host;
    public bool isActive;

    public conv()
    {
        Load += conv_Load;
        isActive = false;
        InitializeComponent();
    }

    private void conv_Load(object sender, EventArgs e)
    {
    }

    private void Button5_Click(object sender, EventArgs e)
    {
        isActive = !isActive;
    }

    public void MsgSend(string msg, string cmd)
    {
        if (_host.CurrentCast.is_owner == 1 && _host.CanPostOwnerComment)
            _host.PostOwnerComment(msg, cmd, "");
    }

    private void enqList_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
    }

    private void DataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
    }
}

public class convItem
{
    public int opt;
    private string _rcvText;
    private string _resText;
    private int _responseWaitTime;

    public convItem()
    {
    }

    public convItem(string rcvText, string resText, int opt, int wait)
    {
        _rcvText = rcvText;
        _resText = resText;
        this.opt = opt;
        _responseWaitTime = wait;
    }

    public string rcvText { get => _rcvText; set => _rcvText = value; }

    public string resText { get => _resText; set => _resText = value; }

    public int responseWaitTime { get => _responseWaitTime; set => _responseWaitTime = value; }

    /// <summary>
    /// The flag lives in bit 0 of opt. Setting it to true with opt = 6 gives (6 &amp; ~1) | 1 = 7,
    /// and the other bits are kept.
    /// </summary>
    public bool isNoBSP { get => (opt & 1) == 1; set => opt = opt & ~1 | (value ? 1 : 0); }
}
