/*
 * Collects, as bytes, the positions in mm whose value equals p, and returns an empty list when
 * none match.
 */
using System.Collections.Generic;

namespace Polygon
{
    partial class GOBCPA
    {
        private List<byte> find(byte[] mm, int p)
        {
            List<byte> a = new List<byte>();
            int B = mm.Length;
            for (int i=0; i < B; i++)
            {
                if (mm[i] == p) a.Add((byte)i);
            }
            return a;
        }
    }
}
