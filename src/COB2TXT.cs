/*
 * Reads a binary COB-style file into fields, writes those fields back out as text, and turns
 * native integer buffers into managed jagged arrays. analyse fills headArry, pos and content, so
 * it must run before writeTxt. The file layout it expects is the one Form1.button2_Click writes: a
 * 10-byte prefix, four int32 values, nine floats, then records made of a count and that many int32
 * values. Each GetRealArr overload walks a per-block count buffer alongside a flat value buffer
 * held in Module1, copies each block into its own row, and then frees both native buffers, so
 * callers must not touch those pointers afterwards.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
public class COB2TXT
{
    /// <summary>
    /// 包含整个文件的流
    /// </summary>
    public StreamReader stream;
    /// <summary>
    /// 二进制读取器
    /// </summary>
    public BinaryReader reader;
    public TextWriter writer;
    /// <summary>
    /// Form1.button2_Click writes these three values as the end corner in the COB header.
    /// </summary>
    public float endPointx;
    public float endPointy;
    public float endPointz;

    public System.Collections.Generic.List<int[]> CalcobData;
    /// <summary>
    /// Four int32 values that come right after the skipped prefix: in the generated file, blockx,
    /// blocky, blockz and their product.
    /// </summary>
    public int[] headArry;
    /// <summary>
    /// Nine floats: in the generated file, three values of 100 followed by the start point and the
    /// end point.
    /// </summary>
    public float[] pos;
    /// <summary>
    /// One array per record, holding exactly that record's count of values.
    /// </summary>
    public System.Collections.Generic.List<int[]> content;
    /// <summary>
    /// 构造函数
    /// </summary>
    public COB2TXT()
    {
        headArry = new int[4];
        pos = new float[9];
        content = new System.Collections.Generic.List<int[]>();
    }
    /// <summary>
    /// 分析COB文档
    /// </summary>
    /// <param name="path">COB文档地址</param>
    public void analyse(string path)
    {
        //读取COB文档
        stream = new StreamReader(path);
        // Reading through the base stream gives raw bytes instead of decoded text; closing the
        // reader also closes that stream.
        reader = new BinaryReader(stream.BaseStream);
        try
        {
            // Ten bytes, matching the 8 ASCII header characters plus two zero bytes that the
            // generator writes.
            reader.ReadBytes(10);
            int FaceCount;
            for (int i = 0; i < headArry.Length; ++i)
            {
                headArry[i] = reader.ReadInt32();
            }
            for (int i = 0; i < pos.Length; ++i)
            {
                pos[i] = reader.ReadSingle();
            }
            // A truncated last record makes ReadInt32 throw EndOfStreamException; the finally
            // block still closes the reader.
            while (reader.BaseStream.Position < reader.BaseStream.Length) 
            {
                FaceCount = reader.ReadInt32();
                int[] temp = new int[FaceCount];
                for (int i = 0; i < FaceCount; ++i)
                {
                    temp[i] = reader.ReadInt32();
                }
                content.Add(temp);
            }
        }
        finally
        {
            reader.Close();
        }
    }
    public void writeTxt(string outpath)
    {
        // Output file is overwritten; every value is followed by a separator, so each line ends
        // with a trailing one.
        writer = new StreamWriter(outpath);
        for (int i = 0; i < headArry.Length; ++i)
        {
            writer.Write(headArry[i]);
            writer.Write(" ");
        }
        writer.WriteLine();
        for (int i = 0; i < pos.Length; ++i)
        {
            writer.Write(pos[i]);
            writer.Write(" ");
        }
        writer.WriteLine();
        for (int i = 0; i < content.Count; ++i)
        {
            // Each record line is the count, then each value plus one; for example, record {0,5}
            // becomes "2 1, 6, ".
            writer.Write(content[i].Length);
            writer.Write(" ");
            for (int j = 0; j < content[i].Length; ++j)
            {
                writer.Write(content[i][j] + 1);    //本来以为在对象索引数组方面要+1,保证公式对齐,但是GMB模型不一样.在这地方就+1了,有可能会导致出问题
                writer.Write(", ");
            }
            writer.WriteLine();
        }
        writer.Flush();
        writer.Close();
    }
    /// <summary>
    /// 获得处理完整的二维数组
    /// </summary>
    /// <param name="point"></param>
    /// <returns></returns>
    public unsafe int[][] GetRealArr(int* point)
    {
        // point is read as one flat run while facesPerBlock advances one int per block; with
        // counts {2,3}, block 0 gets point[0..1] and block 1 gets point[2..4].
        int totalBlockCount = Module1.blockz * Module1.blocky * Module1.blockx;
        int* facesPerBlock = Module1.c_dataThrFacesPerBlock;
        int[][] dataThr = new int[totalBlockCount][];
        MessageBox.Show((*point).ToString());
        int index = 0;
        //开始工作...

        for (int i = 0; i < totalBlockCount; ++i )
        {
            dataThr[i] = new int[*facesPerBlock];
            for (int j = 0; j < *facesPerBlock; ++j)
            {
                dataThr[i][j] = *(point + index);
                if (dataThr[i][j] == -2113797629)
                {
                    MessageBox.Show("WRONG!");
                }
                ++index;
            }
            ++facesPerBlock;
        }
        //结束工作..
        Module1.free(point);
        Module1.free(Module1.c_dataThrFacesPerBlock);
        return dataThr;
    }

    /// <summary>
    /// threadID 1 to 4 picks that thread's block count and count buffer; any other ID leaves the
    /// count at 0, so an empty array comes back.
    /// </summary>
    public unsafe int[][] GetRealArr(int* point,int threadID)
    {
        int dataThrBlockCount=0;
        int* dataThrFacesPerBlock=null;
        int[][] dataThr = null;
        if(threadID==1)
        {
            dataThrBlockCount = Module1.dataThr1BlockCount;
            dataThrFacesPerBlock = Module1.dataThr1FacesPerBlock;
        }
        else if(threadID==2)
        {
            dataThrBlockCount = Module1.dataThr2BlockCount;
            dataThrFacesPerBlock = Module1.dataThr2FacesPerBlock;
        }
        else if(threadID==3)
        {
            dataThrBlockCount = Module1.dataThr3BlockCount;
            dataThrFacesPerBlock = Module1.dataThr3FacesPerBlock;
        }
        else if(threadID==4)
        {
            dataThrBlockCount = Module1.dataThr4BlockCount;
            dataThrFacesPerBlock = Module1.dataThr4FacesPerBlock;
        }

        // A collection runs first so earlier garbage is reclaimed before the large allocation; an
        // allocation failure falls into the catch below.
        GC.Collect();
        //初始化.net 数组失败.原因是系统没有足够的内存.
        try
        {
            dataThr = new int[dataThrBlockCount][];

            int* temp=point;
            int* facesPerBlock = dataThrFacesPerBlock;

            //开始工作...
            for (int i = 0; i < dataThrBlockCount; ++i)
            {
                dataThr[i] = new int[*facesPerBlock];
                // Copies this block's count of ints from temp, and temp then advances by the same
                // count so the next block starts right after it.
                Marshal.Copy(new IntPtr(temp), dataThr[i], 0, *facesPerBlock);
                temp += *facesPerBlock;
                ++facesPerBlock;
            }
             //结束工作...
        }
        catch (Exception)
        {
            MessageBox.Show("内存不够");
            // Sets the flag to 1, which Form1's timer reports as a failed analysis; the native
            // buffers below are freed either way.
            Module1.isAllSucess = 1;
        }
        Module1.GlobalFree(point);
        Module1.GlobalFree(dataThrFacesPerBlock);
        return dataThr;
    }
}
