// Stand-in for the outside "Diff" library (Diff.Diff.DiffInt and its Item): the two int sequences
// are handed on to the DiffPlex package, one chunk per number, and its blocks returned as Items.
using System.Linq;
using DiffPlex;
using DiffPlex.Chunkers;

namespace Diff
{
    public class Diff
    {
        /// <summary>One changed block: deletedA items from StartA in A are replaced by insertedB items from StartB in B.</summary>
        public struct Item
        {
            public int StartA;
            public int StartB;
            public int deletedA;
            public int insertedB;
        }

        private static readonly CustomFunctionChunker numberChunker =
            new CustomFunctionChunker(text => text.Length == 0 ? new string[0] : text.Split(','));

        /// <summary>Blocks in order of position; equal sequences give none.</summary>
        public static Item[] DiffInt(int[] ArrayA, int[] ArrayB)
        {
            var result = Differ.Instance.CreateDiffs(string.Join(",", ArrayA), string.Join(",", ArrayB), false, false, numberChunker);
            return result.DiffBlocks.Select(b => new Item
            {
                StartA = b.DeleteStartA,
                deletedA = b.DeleteCountA,
                StartB = b.InsertStartB,
                insertedB = b.InsertCountB
            }).ToArray();
        }
    }
}
