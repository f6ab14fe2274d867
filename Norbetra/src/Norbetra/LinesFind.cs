/*
 * Holds a node ID for list searches; MatchNodeID is true when either endpoint of a Line has that
 * ID.
 */
namespace Norbetra
{


    /// <summary>
    /// 配管線を検索する時の比較タイプ
    /// </summary>
    /// <remarks></remarks>
    public class LinesFind
    {
        public LinesFind(int vFindID)
        {
            this.FindID = vFindID;
        }

        public int FindID;

        public bool MatchNodeID(Line vLine)
        {
            return (vLine.Nodes[0].ID == FindID) || (vLine.Nodes[1].ID == FindID);
        }
    }
}
