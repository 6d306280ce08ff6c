using System.IO;
using System.Text;
using COB_CLRver;
using Xunit;

public class ExportGMCTests
{
    /// <summary>Writes a GMB of one texture, one material and the given objects; returns its path.</summary>
    public static string WriteGmb(string[] names, float[][] vertices, int[][] faces)
    {
        string path = Path.GetTempFileName();
        using (BinaryWriter w = new BinaryWriter(File.Create(path)))
        {
            w.Write(Encoding.ASCII.GetBytes("GMDL V1.00"));
            w.Write(1); WriteName(w, "stone.tga");
            w.Write(1); w.Write(0); WriteName(w, "stone"); w.Write((byte)1); WriteName(w, "ONE ZERO ADD"); w.Write(1.0f);
            w.Write(names.Length); w.Write(0); w.Write(0); w.Write(0);
            for (int i = 0; i < names.Length; ++i)
            {
                WriteName(w, names[i]);
                w.Write(vertices[i].Length / 3);
                w.Write(faces[i].Length / 3);
                for (int j = 0; j < vertices[i].Length; j += 3)
                {
                    w.Write(vertices[i][j]); w.Write(vertices[i][j + 1]); w.Write(vertices[i][j + 2]);
                    w.Write(new byte[24]);
                }
                for (int j = 0; j < faces[i].Length; j += 3)
                {
                    w.Write(0);
                    w.Write(faces[i][j]); w.Write(faces[i][j + 1]); w.Write(faces[i][j + 2]);
                    w.Write(new byte[12]);
                }
            }
            w.Write(new byte[16]);
        }
        return path;
    }

    static void WriteName(BinaryWriter w, string name)
    {
        byte[] bytes = Encoding.Default.GetBytes(name);
        w.Write(bytes.Length);
        w.Write(bytes);
    }

    [Fact]
    public void AnalyseReadsEachSceneObjectInFileOrder()
    {
        string path = WriteGmb(new[] { "floor", "墙" },
            new[] { new float[] { 0, 0, 0, 1, 0, 0, 0, 1, 0 }, new float[] { 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 } },
            new[] { new[] { 0, 1, 2, 2, 1, 0 }, new[] { 3, 1, 0 } });
        ExportGMC gmc = new ExportGMC();
        gmc.Analyse(path);
        Assert.Equal(new[] { "floor", "墙" }, System.Array.ConvertAll(gmc.objectContentArr, o => o.objname));
        Assert.Equal(new float[] { 14, 15, 16 }, new System.ArraySegment<float>(gmc.objectContentArr[1].vertices, 9, 3));
        Assert.Equal(new[] { 3, 1, 0 }, gmc.objectContentArr[1].faces);
        Assert.Equal(2, gmc.objectContentArr[1].firstFace);
        File.Delete(path);
    }
}
