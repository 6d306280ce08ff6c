using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using COB_CLRver;
using Xunit;

public class Form1Tests
{
    static T Field<T>(Form1 form, string name)
    {
        return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    static void Click(Form1 form, string handler)
    {
        typeof(Form1).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
    }

    [Fact]
    public void SelectInvertFlipsEachItemAndSelectAllChecksThemAll()
    {
        Form1 form = new Form1();
        CheckedListBox list = Field<CheckedListBox>(form, "checkedListBox1");
        list.Items.Add("a", true);
        list.Items.Add("b", false);
        list.Items.Add("c", true);
        Click(form, "button_selectInvert_Click");
        Assert.Equal(new[] { false, true, false }, new[] { list.GetItemChecked(0), list.GetItemChecked(1), list.GetItemChecked(2) });
        Click(form, "button_selectAll_Click");
        Assert.Equal(3, list.CheckedItems.Count);
    }

    /// <summary>
    /// Runs 2.分析 on a box from (-100, 0, 0) to (200, 50, 100), three blocks along x, and returns
    /// each block's faces in file order. Object 0 (face 0) is unchecked; object 2 holds faces 1 and 2.
    /// </summary>
    static unsafe List<int[]> Analyse(string boxName, string shendu)
    {
        string path = ExportGMCTests.WriteGmb(new[] { "roof", "box", "wall" },
            new[] {
                new float[] { -100, 0, 0, 200, 0, 0, 0, 50, 100 },
                new float[] { -100, 0, 0, 200, 0, 0, -100, 50, 0, 200, 50, 0, -100, 0, 100, 200, 0, 100, -100, 50, 100, 200, 50, 100 },
                new float[] { -90, 10, 10, -10, 40, 10, -50, 10, 90, 0, 10, 10, 50, 40, 10, 20, 10, 90 } },
            new[] { new[] { 0, 1, 2 }, new int[0], new[] { 0, 1, 2, 3, 4, 5 } });
        Form1 form = new Form1();
        form.cde = new ExportGMC();
        form.cde.Analyse(path);
        CheckedListBox list = Field<CheckedListBox>(form, "checkedListBox1");
        foreach (ExportGMC.ObjectContent o in form.cde.objectContentArr)
            list.Items.Add(o.objname, true);
        list.SetItemChecked(0, false);
        Field<TextBox>(form, "textBox_baoweihe").Text = boxName;
        Field<TextBox>(form, "textBox4").Text = shendu;
        Click(form, "button3_Click");
        Stopwatch watch = Stopwatch.StartNew();
        while (Module1.isAllSucess == 3 && watch.ElapsedMilliseconds < 10000)
            System.Threading.Thread.Sleep(10);
        if (Module1.isAllSucess != 2)
            return null;
        Assert.Equal(new[] { 3, 1, 1 }, new[] { Module1.blockx, Module1.blocky, Module1.blockz });
        Assert.Equal(new[] { -100f, 0, 0, 200, 50, 100 }, new[] { Module1.startPointx, Module1.startPointy, Module1.startPointz,
            form.cob2txt.endPointx, form.cob2txt.endPointy, form.cob2txt.endPointz });
        List<int[]> blocks = new List<int[]>();
        blocks.AddRange(form.cob2txt.GetRealArr(Module1.CalcobDataThr1, 1));
        blocks.AddRange(form.cob2txt.GetRealArr(Module1.CalcobDataThr2, 2));
        blocks.AddRange(form.cob2txt.GetRealArr(Module1.CalcobDataThr3, 3));
        blocks.AddRange(form.cob2txt.GetRealArr(Module1.CalcobDataThr4, 4));
        return blocks;
    }

    [Fact]
    public void AnalyseListsTheCheckedFacesThatTouchEachScaledBlock()
    {
        Assert.Equal(new[] { new[] { 1, 2 }, new[] { 2 }, new int[0] }, Analyse("box", "1.0"));
        Assert.Equal(new[] { new[] { 1, 2 }, new[] { 1, 2 }, new[] { 2 } }, Analyse("box", "2.0"));
    }

    [Fact]
    public void AnalyseFailsWhenNoObjectHasTheBoxName()
    {
        Assert.Null(Analyse("nobox", "1.0"));
        Assert.Equal(1, Module1.isAllSucess);
    }
}
