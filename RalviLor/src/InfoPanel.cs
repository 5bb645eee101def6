using System.Windows.Forms;

/// <summary>A window that shows a longer text (a list, a help page) under a caption.</summary>
public class InfoPanel : VO.DialogWindow
{
    public readonly System.Windows.Forms.TextBox oDCText = new System.Windows.Forms.TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, WordWrap = false };

    public InfoPanel(object oOwner) : base(oOwner)
    {
        Width = 800;
        Height = 500;
        Controls.Add(oDCText);
    }

    public void Napln(string cNadpis, string cText)
    {
        Text = cNadpis;
        oDCText.Text = cText;
    }
}

/// <summary>A small notice window ("Čakaj ...") shown while a longer job runs.</summary>
public class InfOznam : VO.DialogWindow
{
    private readonly Label oDCText = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };

    public InfOznam(object oOwner) : base(oOwner)
    {
        Width = 400;
        Height = 120;
        Controls.Add(oDCText);
    }

    public void info(string cNadpis, string cText)
    {
        Text = cNadpis;
        oDCText.Text = cText;
        Show();
        Refresh();
    }
}
