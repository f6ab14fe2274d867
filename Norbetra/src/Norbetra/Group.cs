/*
 * Small shared definitions: Group is a titled list of linked element IDs with one static empty
 * instance, PickStates holds NONE, and ElementDataKind names two data positions.
 */
using System.Collections.Generic;

namespace Norbetra
{
    /// <summary>
    /// 図形グループ（リンクする要素IDのリスト）
    /// </summary>
    public class Group
    {
        /// <summary>
        /// One static instance is shared by every caller, so a change to its fields or list is seen
        /// everywhere it is used.
        /// </summary>
        public static Group NullGroup = new Group();

        public int SetID;
        public string Title = "";
        public int UserType;
        public List<int> ListLinkElemID = new List<int>();
    }

    /// <summary>
    /// 編集支援状態
    /// </summary>
    public static class PickStates
    {
        public const int NONE = 0;
    }

    /// <summary>
    /// GeoValues のデータ位置
    /// </summary>
    public enum ElementDataKind
    {
        Data1 = 0,
        Data2 = 1
    }
}
