using System.IO;
using System.Text;
using Xunit;

public class Cob2TxtTests
{
    [Fact]
    public void AnalyseThenWriteTxtListsHeaderPositionsAndRecords()
    {
        string cob = Path.GetTempFileName(), txt = Path.GetTempFileName();
        using (BinaryWriter w = new BinaryWriter(File.Create(cob)))
        {
            w.Write(Encoding.ASCII.GetBytes("COL V1.0"));
            w.Write((short)0);
            foreach (int h in new[] { 2, 1, 1, 2 })
                w.Write(h);
            for (int i = 0; i < 9; ++i)
                w.Write(i * 100.0f);
            w.Write(2); w.Write(4); w.Write(7);
            w.Write(0);
        }
        COB2TXT cob2txt = new COB2TXT();
        cob2txt.analyse(cob);
        cob2txt.writeTxt(txt);
        Assert.Equal(new[] { "2 1 1 2 ", "0 100 200 300 400 500 600 700 800 ", "2 5, 8, ", "0 " }, File.ReadAllLines(txt));
    }

    [Fact]
    public unsafe void GetRealArrSplitsAThreadsBufferIntoBlocks()
    {
        int* counts = (int*)Module1.@new(3 * sizeof(int));
        counts[0] = 2; counts[1] = 0; counts[2] = 1;
        int* data = (int*)Module1.@new(3 * sizeof(int));
        data[0] = 5; data[1] = 9; data[2] = 11;
        Module1.dataThr2BlockCount = 3;
        Module1.dataThr2FacesPerBlock = counts;
        Assert.Equal(new[] { new[] { 5, 9 }, new int[0], new[] { 11 } }, new COB2TXT().GetRealArr(data, 2));
        Assert.Empty(new COB2TXT().GetRealArr((int*)Module1.@new(sizeof(int)), 5));
    }
}
