using System.IO;
using System.Text;

namespace COB_CLRver
{
    /// <summary>
    /// Reads the scene objects of a GMB model: their names, vertex positions and faces.
    /// </summary>
    public class ExportGMC
    {
        public class ObjectContent
        {
            public string objname;
            /// <summary>x, y, z of each vertex in turn.</summary>
            public float[] vertices;
            /// <summary>The three vertex indices of each face in turn, into this object's vertices.</summary>
            public int[] faces;
            /// <summary>The global index of the object's first face, counted over all scene objects.</summary>
            public int firstFace;
        }

        public ObjectContent[] objectContentArr;

        public void Analyse(string path)
        {
            BinaryReader reader = new BinaryReader(new FileStream(path, FileMode.Open, FileAccess.Read));
            reader.ReadBytes(10);    //GMDL V1.00
            int textureCount = reader.ReadInt32();
            for (int i = 0; i < textureCount; ++i)
            {
                reader.ReadBytes(reader.ReadInt32());
            }
            int materialCount = reader.ReadInt32();
            for (int i = 0; i < materialCount; ++i)
            {
                reader.ReadInt32();
                reader.ReadBytes(reader.ReadInt32());
                reader.ReadByte();
                reader.ReadBytes(reader.ReadInt32());
                reader.ReadSingle();
            }
            int sceneObjectCount = reader.ReadInt32();
            reader.ReadBytes(12);    //dummy object, vertex and face totals
            objectContentArr = new ObjectContent[sceneObjectCount];
            int faceIndex = 0;
            for (int i = 0; i < sceneObjectCount; ++i)
            {
                ObjectContent content = new ObjectContent();
                content.objname = Encoding.Default.GetString(reader.ReadBytes(reader.ReadInt32()));
                int vertexCount = reader.ReadInt32();
                int faceCount = reader.ReadInt32();
                content.vertices = new float[vertexCount * 3];
                for (int j = 0; j < content.vertices.Length; j += 3)
                {
                    content.vertices[j] = reader.ReadSingle();
                    content.vertices[j + 1] = reader.ReadSingle();
                    content.vertices[j + 2] = reader.ReadSingle();
                    reader.ReadBytes(24);    //normal, colour, u, v
                }
                content.faces = new int[faceCount * 3];
                for (int j = 0; j < content.faces.Length; j += 3)
                {
                    reader.ReadInt32();    //material
                    content.faces[j] = reader.ReadInt32();
                    content.faces[j + 1] = reader.ReadInt32();
                    content.faces[j + 2] = reader.ReadInt32();
                    reader.ReadBytes(12);    //face normal
                }
                content.firstFace = faceIndex;
                faceIndex += faceCount;
                objectContentArr[i] = content;
            }
            reader.Close();
        }
    }
}
