/*
 * Windows Forms front end that loads a GMB model, lets the user pick objects, runs the analysis on
 * a background thread and writes the result as a binary COB file. All state shared with the worker
 * lives in Module1 static fields: chosen indices, match factor, block dimensions, per-thread
 * progress counters and result buffers, and the isAllSucess status flag. The intended order is
 * load, then analyse, then generate. A timer polls Module1 twice a second to drive the progress
 * bar and to re-enable the buttons when the status flag reports success or failure.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace COB_CLRver
{
    public unsafe partial class Form1 : Form
    {
        public COB2TXT cob2txt;
        public COB_CLRver.ExportGMC cde;
        public Form1()
        {
            InitializeComponent();
            // 0x4000 is the Win32 below-normal priority class, so the long analysis yields to
            // other programs.
            Module1.SetPriorityClass(Module1.GetCurrentProcess(), 0x4000);
        }

        private void button5_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "gmb文件(*.gmb)|*.gmb";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                cde = new ExportGMC();
                cde.Analyse(dialog.FileName);
                // Old entries are removed before the new model's object names are added.
                while (checkedListBox1.Items.Count != 0)
                {
                    checkedListBox1.Items.RemoveAt(0);
                }
                for (int i = 0; i < cde.objectContentArr.Length; ++i)
                {
                    // Every object starts checked, and list position i matches objectContentArr
                    // index i, which is why CheckedIndices can be handed on as object indices.
                    checkedListBox1.Items.Add(cde.objectContentArr[i].objname, true);
                }
                MessageBox.Show("载入成功.");
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
                // button2_Click reads the end point from this instance, so an analysis must be
                // started before a COB is generated.
                cob2txt = new COB2TXT();
                // TryParse writes straight into Module1.shendu, so a rejected entry still leaves
                // its value there (0 when parsing fails); accepted values lie in 1.0 to 4.0.
                if (!float.TryParse(textBox4.Text, out Module1.shendu)||Module1.shendu<1.0F)
                {
                    MessageBox.Show("匹配度必须大于等于1.0");
                    return;
                }
                if (Module1.shendu > 4.0f)
                {
                    MessageBox.Show("亲,匹配度不能大于4.0哦,改小一点吧");
                    return;
                }
                // Native buffer of count × 4 bytes; if items 0 and 2 are checked, it holds {0,2}
                // and the count is 2.
                Module1.checkedItems = (int*)Module1.@new((uint)checkedListBox1.CheckedItems.Count * sizeof(int));
                Module1.checkedItemsCount = checkedListBox1.CheckedItems.Count;
                for (int i = 0; i < checkedListBox1.CheckedItems.Count; ++i)
                {
                    Module1.checkedItems[i] = checkedListBox1.CheckedIndices[i];
                }
                // A value of 3 marks the analysis as running; the timer acts only on 2 (done) and
                // 1 (failed).
                Module1.isAllSucess = 3;
                System.Threading.Thread zhixingStartcal = new System.Threading.Thread(new System.Threading.ThreadStart(StartCal));
                // Load, analyse and generate are disabled while the worker runs, and the timer
                // turns them back on.
                button2.Enabled = false;
                button3.Enabled = false;
                button5.Enabled = false;
                zhixingStartcal.Start();
                timer1.Enabled = true;
        }
        private void button2_Click(object sender, EventArgs e)
        {
            SaveFileDialog savefile = new SaveFileDialog();
            savefile.Filter = "cob文件(*.cob)|*.cob";
            if (savefile.ShowDialog() == DialogResult.OK)
            {
                // Opening through a StreamWriter's base stream overwrites the file and writes raw
                // bytes.
                System.IO.BinaryWriter cobout = new System.IO.BinaryWriter(new System.IO.StreamWriter(savefile.FileName).BaseStream);
                try
                {
                    // The header is 10 prefix bytes, then three dimensions and their product as
                    // int32 values, then nine floats: 100 three times, the start point, and the
                    // end point. COB2TXT.analyse reads back this same layout.
                    cobout.Write(Encoding.ASCII.GetBytes("COL V1.0"));
                    cobout.Write((Byte)0x00);
                    cobout.Write((Byte)0x00);
                    cobout.Write(Module1.blockx);
                    cobout.Write(Module1.blocky);
                    cobout.Write(Module1.blockz);
                    cobout.Write(Module1.blockz * Module1.blocky * Module1.blockx);
                    cobout.Write(100.0f);
                    cobout.Write(100.0f);
                    cobout.Write(100.0f);
                    cobout.Write(Module1.startPointx);
                    cobout.Write(Module1.startPointy);
                    cobout.Write(Module1.startPointz);
                    cobout.Write(cob2txt.endPointx);
                    cobout.Write(cob2txt.endPointy);
                    cobout.Write(cob2txt.endPointz);
                    // Results go out thread by thread, 1 to 4. Each block is written as its count
                    // followed by that many ints, and the index is reset for each thread because
                    // every thread has its own value buffer; with counts {2,1}, entries 0–1 go to
                    // block 0 and entry 2 goes to block 1.
                    int indexColResult = 0;
                    for (int i = 0; i < Module1.dataThr1BlockCount; ++i)
                    {
                        cobout.Write(*(Module1.dataThr1FacesPerBlock + i));
                        for (int j = 0; j < *(Module1.dataThr1FacesPerBlock + i); ++j)
                        {
                            cobout.Write(*(Module1.CalcobDataThr1 + indexColResult));
                            ++indexColResult;
                        }
                    }

                    indexColResult = 0;
                    for (int i = 0; i < Module1.dataThr2BlockCount; ++i)
                    {
                        cobout.Write(*(Module1.dataThr2FacesPerBlock + i));
                        for (int j = 0; j < *(Module1.dataThr2FacesPerBlock + i); ++j)
                        {
                            cobout.Write(*(Module1.CalcobDataThr2 + indexColResult));
                            ++indexColResult;
                        }
                    }
                    indexColResult = 0;
                    for (int i = 0; i < Module1.dataThr3BlockCount; ++i)
                    {
                        cobout.Write(*(Module1.dataThr3FacesPerBlock + i));
                        for (int j = 0; j < *(Module1.dataThr3FacesPerBlock + i); ++j)
                        {
                            cobout.Write(*(Module1.CalcobDataThr3 + indexColResult));
                            ++indexColResult;
                        }
                    }
                    indexColResult = 0;
                    for (int i = 0; i < Module1.dataThr4BlockCount; ++i)
                    {
                        cobout.Write(*(Module1.dataThr4FacesPerBlock + i));
                        for (int j = 0; j < *(Module1.dataThr4FacesPerBlock + i); ++j)
                        {
                            cobout.Write(*(Module1.CalcobDataThr4 + indexColResult));
                            ++indexColResult;
                        }
                    }
                    cobout.Flush();
                }
                finally
                {
                    // The file is closed even if a write throws; the success message appears only
                    // when no exception escaped.
                    cobout.Close();
                }

                MessageBox.Show("成功生成COB!");
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            MessageBox.Show("1.包围盒必须为8个顶点的长方体,用包围盒包围地图\r\n" +
                "2.如果地图还是有地方发生穿透,可尝试增大匹配度\r\n" +
                "3.匹配度大于等于1.0,不能超过4.0\r\n" +
                "4.匹配度默认值适合绝大多数地图\r\n" +
                "5.包围盒越大,分析时间越长."); 
        }

        private void button_selectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < checkedListBox1.Items.Count;++i )
            {
                checkedListBox1.SetItemChecked(i, true);
            }
        }

        private void button_selectInvert_Click(object sender, EventArgs e)
        {
            for(int i=0;i<checkedListBox1.Items.Count;++i)
            {
                CheckState cs = checkedListBox1.GetItemCheckState(i);
                if (cs == CheckState.Unchecked)
                {
                    checkedListBox1.SetItemChecked(i, true);
                }
                else if (cs == CheckState.Checked)
                {
                    checkedListBox1.SetItemChecked(i, false);
                }

            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Percent is the sum of the four processed counters over all blocks, truncated: 250 of
            // 1000 gives 25; while the dimensions are still zero the bar stays at 0.
            int totalBlockCount = Module1.blockz * Module1.blocky * Module1.blockx;
            int p = 0;
            if (totalBlockCount != 0)
            {
                p = (int)(((double)(Module1.thread4ProcessedCount +
                                Module1.thread3ProcessedCount +
                                Module1.thread2ProcessedCount +
                                Module1.thread1ProcessedCount) / totalBlockCount) * 100);
            }
            progressBar1.Value = p;
            if (Module1.isAllSucess == 2)
            {
                timer1.Stop();
                // Elapsed time in milliseconds, taken from start and end stamps that the worker
                // stores in Module1.
                int time = Module1.codeEndTime - Module1.codeStartTime;
                MessageBox.Show("地图分析完成.耗时:" + time.ToString() + "毫秒");
                button2.Enabled = true;
                button3.Enabled = true;
                button5.Enabled = true;
            }
            if (Module1.isAllSucess == 1)
            {
                timer1.Stop();
                MessageBox.Show("地图分析失败.");
                button2.Enabled = true;
                button3.Enabled = true;
                button5.Enabled = true;
            }
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ends the whole process on close, including a worker thread that may still be
            // running.
            Module1.ExitProcess(0);
        }
    }
}
