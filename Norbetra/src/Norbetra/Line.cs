/*
 * Line is an undirected edge between two Nodes that stores the lower-ID node first, carries an ID
 * packed from both node IDs, and has its own Elements and Propertys lists. The static members work
 * on sets of edges: ConvertToNodeList chains edges that share endpoints into an ordered node path
 * and orients it by the sign of an area sum, CreateSimplifyLineList merges collinear neighbours
 * through JoinLine, and CreateSimplifyNodeList drops nodes that lie on straight runs. The
 * list_ng_node and list_del_node lists are passed in by the caller and changed by these calls.
 */
namespace Norbetra
{
    using System;
    using System.Collections.Generic;

    public class Line
    {
        private long m_ID;
        /// <summary>
        /// Always has two slots. After SetNode, either both slots are null and m_ID is 0, or slot 0
        /// holds the node whose ID is not greater.
        /// </summary>
        private Node[] m_Nodes = new Node[2];

        public List<Element> Elements = new List<Element>();
        public List<Property> Propertys = new List<Property>();

        public Line()
        {
            Init(null, null);
        }

        public Line(Node vNode1, Node vNode2)
        {
            Init(vNode1, vNode2);
        }

        private void Init(Node vNode1, Node vNode2)
        {
            SetNode(vNode1, vNode2);
            Elements.Clear();
            Propertys.Clear();
        }

        /// <summary>
        /// Packs an unordered ID pair into one key: the lower ID times int.MaxValue, plus the
        /// higher ID, computed in long. IDs 5 and 3, in either order, give 3 * 2147483647 + 5 =
        /// 6442450946. Distinct pairs give distinct keys while the IDs are non-negative and below
        /// int.MaxValue.
        /// </summary>
        public static long MakeID(int vNodeID1, int vNodeID2)
        {
            if (vNodeID1 < vNodeID2)
            {
                return (vNodeID1 * (long)int.MaxValue) + vNodeID2;
            }
            return (vNodeID2 * (long)int.MaxValue) + vNodeID1;
        }

        /// <summary>
        /// Uses the same formula as SetNode, so the result equals the ID of a Line built from these
        /// two nodes.
        /// </summary>
        public static long MakeID(Node vNode1, Node vNode2)
        {
            if (vNode1.ID < vNode2.ID)
            {
                return (vNode1.ID * (long)int.MaxValue) + vNode2.ID;
            }
            return (vNode2.ID * (long)int.MaxValue) + vNode1.ID;
        }

        /// <summary>
        /// ノードから作成したID
        /// </summary>
        public long ID
        {
            get { return this.m_ID; }
        }

        public Node[] Nodes
        {
            get { return this.m_Nodes; }
        }

        /// <summary>
        /// Resets first, so a null argument leaves an empty line with ID 0 and both slots null.
        /// Equal IDs fall to the else branch and put vNode2 first.
        /// </summary>
        public void SetNode(Node vNode1, Node vNode2)
        {
            m_ID = 0;
            m_Nodes[0] = null;
            m_Nodes[1] = null;

            if (vNode1 == null || vNode2 == null) return;

            if (vNode1.ID < vNode2.ID)
            {
                m_Nodes[0] = vNode1;
                m_Nodes[1] = vNode2;
                m_ID = (vNode1.ID * (long)int.MaxValue) + vNode2.ID;
            }
            else
            {
                m_Nodes[0] = vNode2;
                m_Nodes[1] = vNode1;
                m_ID = (vNode2.ID * (long)int.MaxValue) + vNode1.ID;
            }
        }

        public static Node[] ConvertToNodes(Line[] vLines)
        {
            List<Line> AList = new List<Line>(vLines);

            return ConvertToNodeList(AList).ToArray();
        }

        public static Node[] ConvertToNodes(List<Line> vLines)
        {
            return ConvertToNodeList(vLines).ToArray();
        }

        public static List<Node> ConvertToNodeList(Line[] vLines)
        {
            List<Line> AList = new List<Line>(vLines);

            return ConvertToNodeList(AList);
        }

        /// <summary>
        /// Edges that share no endpoint (compared with ==) with any other edge are discarded first.
        /// The rest are chained, starting from Nodes[0] of the first kept edge.
        /// </summary>
        public static List<Node> ConvertToNodeList(List<Line> vLines)
        {
            List<Line> SearchList = new List<Line>();
            List<Node> Nodes = new List<Node>();

            bool Find_same_flg = false;
            for (int ai = 0; ai < vLines.Count; ai++)
            {
                Line VLine = vLines[ai];
                Find_same_flg = false;
                for (int bi = 0; bi < vLines.Count; bi++)
                {
                    if (ai == bi) continue;
                    Line XLine = vLines[bi];
                    if (VLine.Nodes[0] == XLine.Nodes[0]
                          || VLine.Nodes[1] == XLine.Nodes[0]
                          || VLine.Nodes[0] == XLine.Nodes[1]
                          || VLine.Nodes[1] == XLine.Nodes[1])
                    {
                        Find_same_flg = true;
                        break;
                    }
                }
                if (Find_same_flg)
                {
                    SearchList.Add(VLine);
                }
            }

            Nodes.Clear();

            // If no edges are connected, the result is an empty list.
            if (SearchList.Count == 0) return Nodes;

            //初期ノードを設定する
            Nodes.Add(SearchList[0].Nodes[0]);
            Node BNode = SearchList[0].Nodes[0];
            Node RNode = new Node();

            //ノード順作る
            //・直線の場合もすべて作成される
            do
            {
                // Each pass appends the far end of the first remaining edge that touches BNode by
                // ID, then removes that edge. At a branching node, only the first matching edge in
                // list order is followed. Example: edges (1,2),(2,3),(1,3) give 1, 2, 3, 1, with
                // the start node repeated when the ring closes.
                for (int li = 0; li < SearchList.Count; li++)
                {
                    if (SearchList[li].Nodes[0].ID == BNode.ID)
                    {
                        Nodes.Add(SearchList[li].Nodes[1]);
                        SearchList.RemoveAt(li);
                        break;
                    }
                    if (SearchList[li].Nodes[1].ID == BNode.ID)
                    {
                        Nodes.Add(SearchList[li].Nodes[0]);
                        SearchList.RemoveAt(li);
                        break;
                    }
                }
                // When a pass finds no touching edge, BNode stays the last node, so RNode == BNode
                // ends the loop and any edges not yet chained are left out.
                RNode = BNode;
                BNode = Nodes[Nodes.Count - 1];
            } while (!(RNode == BNode || SearchList.Count <= 0));

            //ノードの回転方向判定
            if (Nodes.Count >= 3)
            {
                //計算する
                int NodeLastIndex = Nodes.Count - 1;
                // s is the shoelace sum of (X[i-1] − X[i+1]) · Y[i], which is twice the signed XY
                // area. For a path whose last node repeats the first, the two wrap-around terms
                // together give the start node's term. Example: (0,0),(1,0),(1,1),(0,1),(0,0)
                // gives s = 2.
                double s = 0;
                s += (Nodes[NodeLastIndex].X - Nodes[1].X) * Nodes[0].Y;
                s += (Nodes[NodeLastIndex - 1].X - Nodes[0].X) * Nodes[NodeLastIndex].Y;
                for (int ni = 1; ni <= NodeLastIndex - 1; ni++)
                {
                    s += (Nodes[ni - 1].X - Nodes[ni + 1].X) * Nodes[ni].Y;
                }
                // A negative sum rebuilds the list in reverse, so the returned path has s ≥ 0. The
                // square above in the opposite order gives −2 and is flipped.
                if (s < 0)
                {
                    //逆順にする
                    List<Node> BList = Nodes;
                    Nodes = new List<Node>();
                    for (int ni2 = BList.Count - 1; ni2 >= 0; ni2--)
                    {
                        Nodes.Add(BList[ni2]);
                    }
                }
            }

            return Nodes;
        }

        /// <summary>
        /// Merges collinear edges first, then chains the edges that remain into an ordered path.
        /// </summary>
        public static Node[] CreateSimplifyNodes(List<Line> vLines, List<int> list_ng_node)
        {
            List<Line> AList = CreateSimplifyLineList(vLines.ToArray(), list_ng_node);
            return ConvertToNodes(AList);
        }

        public static Node[] CreateSimplifyNodes(Line[] vLines, List<int> list_ng_node)
        {
            List<Line> AList = CreateSimplifyLineList(vLines, list_ng_node);
            return ConvertToNodes(AList);
        }

        public static Line[] CreateSimplifyLines(Line[] vLines, List<int> list_ng_node)
        {
            return CreateSimplifyLineList(vLines, list_ng_node).ToArray();
        }

        public static List<Line> CreateSimplifyLineList(Line[] vLines, List<int> list_ng_node)
        {
            // The clone is shallow: the caller's array keeps its order, but the Line objects are
            // shared. Merged lines are new objects.
            Line[] Lines = (Line[])vLines.Clone();
            List<Line> SearchList = new List<Line>(Lines);

            bool Lp2_same_flg = false;
            for (int li = 0; li < SearchList.Count - 1; )
            {
                Line Line1 = SearchList[li];
                Lp2_same_flg = false;
                for (int li2 = li + 1; li2 < SearchList.Count; li2++)
                {
                    Line Line2 = SearchList[li2];
                    // JoinLine receives the later line as vDesLine. On success, the merged line
                    // takes the later slot, so it can be joined again when the loop reaches it.
                    Line TmpLine = Line.JoinLine(Line2, Line1, list_ng_node);
                    if (TmpLine != null)
                    {
                        SearchList[li2] = TmpLine;
                        Lp2_same_flg = true;
                        break;
                    }
                }
                // li is not advanced after a removal, because the next line has shifted into index
                // li. Example: for collinear (1,2),(2,3),(3,4), with nodes 2 and 3 not in
                // list_ng_node, (2,3) becomes (1,3) and then (3,4) becomes (1,4).
                if (Lp2_same_flg)
                {
                    SearchList.RemoveAt(li);
                }
                else
                {
                    li++;
                }
            }
            return SearchList;
        }

        //対象ノードの前のノードを取得する
        //「list_del_node」 に含まれるノードは直線なので飛ばす
        private static Node NodePrev(int vIndex, Node[] vNodes, List<int> list_del_node)
        {
            // Walks backward, skipping IDs in list_del_node. Stepping past index 0 wraps to Length
            // − 2, so the last element is never returned.
            int a_prev = vIndex;
            do
            {
                a_prev = a_prev - 1;
                if (a_prev < 0)
                {
                    // 先頭を越えたら末尾側から探す
                    a_prev = vNodes.Length - 2;
                }
            } while (list_del_node.Contains(vNodes[a_prev].ID));

            return vNodes[a_prev];
        }

        private static Node NodeNext(int vIndex, Node[] vNodes, List<int> list_del_node)
        {
            // Walks forward the same way. Reaching Length − 1 wraps to 0, so the last element is
            // likewise never returned.
            int a_next = vIndex;
            do
            {
                a_next = a_next + 1;
                if (a_next >= vNodes.Length - 1)
                {
                    a_next = 0;
                }
            } while (list_del_node.Contains(vNodes[a_next].ID));

            return vNodes[a_next];
        }

        /// <summary>
        /// Nodes in list_ng_node are kept without a test, and nodes in list_del_node are skipped.
        /// Every other node is tested against its nearest neighbours not in list_del_node. The last
        /// array element is never visited.
        /// </summary>
        public static Node[] CreateSimplifyNodeList(Node[] vNodes, List<int> list_ng_node, List<int> list_del_node)
        {
            List<Node> AList = new List<Node>();
            // Fewer than three nodes are returned as a copy, without the closing repeat that is
            // added below.
            if (vNodes.Length < 3)
            {
                AList.AddRange(vNodes);
                return AList.ToArray();
            }

            double a1 = 0;
            double a2 = 0;

            int nd_lst = vNodes.Length - 1;
            for (int ni = 0; ni <= nd_lst - 1; ni++)
            {
                Node nd_tgt = vNodes[ni];

                //線形化の対象外とされたノードは排除せず描く。
                if (list_ng_node.Contains(nd_tgt.ID))
                {
                    AList.Add(nd_tgt);
                }
                else if (list_del_node.Contains(nd_tgt.ID)){
                    //list_del_node に含まれるノードは直線なので除外する
                }
                else
                {

                    //分析した対象のノードの前後を判定する
                    Node nd_prev = NodePrev(ni, vNodes, list_del_node);         // 対象ノードの前ノードを取得する
                    Node nd_next = NodeNext(ni, vNodes, list_del_node);         // 対象ノードの次ノードを取得する

                    // A node is dropped only if the angle into it and the angle out of it differ
                    // by less than 0.1 in the XY, XZ and YZ projections. Testing stops at the
                    // first projection that differs.
                    bool Del_flg = false;
                    a1 = stDraw.GetAngle(nd_prev.X, nd_prev.Y, nd_tgt.X, nd_tgt.Y);
                    a2 = stDraw.GetAngle(nd_tgt.X, nd_tgt.Y, nd_next.X, nd_next.Y);
                    if (Math.Abs(a1 - a2) < 0.1)
                    {
                        a1 = stDraw.GetAngle(nd_prev.X, nd_prev.Z, nd_tgt.X, nd_tgt.Z);
                        a2 = stDraw.GetAngle(nd_tgt.X, nd_tgt.Z, nd_next.X, nd_next.Z);
                        if (Math.Abs(a1 - a2) < 0.1)
                        {
                            a1 = stDraw.GetAngle(nd_prev.Y, nd_prev.Z, nd_tgt.Y, nd_tgt.Z);
                            a2 = stDraw.GetAngle(nd_tgt.Y, nd_tgt.Z, nd_next.Y, nd_next.Z);
                            if (Math.Abs(a1 - a2) < 0.1)
                            {
                                Del_flg = true;
                            }
                        }
                    }
                    // Both lists belong to the caller and change here. A dropped node joins
                    // list_del_node, so NodePrev skips it for later nodes. A kept node joins
                    // list_ng_node, at which JoinLine will not merge two lines.
                    if (Del_flg)
                    {
                        //直線判定されたノードは排除する
                        list_del_node.Add(nd_tgt.ID);
                    }
                    else
                    {
                        //直線ではないので、追加を行う
                        AList.Add(nd_tgt);

                        //直線の分岐判定時に利用するので、短縮NGリストに追加
                        list_ng_node.Add(nd_tgt.ID);
                    }
                }
            }

            //輪郭が繋がるように設定する
            AList.Add(AList[0]);

            return AList.ToArray();
        }

        /// <summary>
        /// 回転方向を考慮して線形化を行う
        /// </summary>
        /// <param name="vDesLine"></param>
        /// <param name="vSrcLine"></param>
        /// <param name="list_ng_node"></param>
        /// <returns></returns>
        public static Line JoinLine(Line vDesLine, Line vSrcLine, List<int> list_ng_node)
        {
            double a1 = 0;
            double a2 = 0;
            Node Node1 = null;
            Node Node12 = null;
            Node Node2 = null;
            Node Node22 = null;

            // The first of the four endpoint pairings whose shared ID is not in list_ng_node is
            // used. Node1 and Node2 are then the shared node, and Node12 and Node22 are the far
            // ends of vDesLine and vSrcLine.
            if (vDesLine.Nodes[0].ID == vSrcLine.Nodes[0].ID && !list_ng_node.Contains(vSrcLine.Nodes[0].ID))
            {
                Node1 = vDesLine.Nodes[0];
                Node2 = vSrcLine.Nodes[0];
                Node12 = vDesLine.Nodes[1];
                Node22 = vSrcLine.Nodes[1];
            }
            else if (vDesLine.Nodes[0].ID == vSrcLine.Nodes[1].ID && !list_ng_node.Contains(vSrcLine.Nodes[1].ID))
            {
                Node1 = vDesLine.Nodes[0];
                Node2 = vSrcLine.Nodes[1];
                Node12 = vDesLine.Nodes[1];
                Node22 = vSrcLine.Nodes[0];
            }
            else if (vDesLine.Nodes[1].ID == vSrcLine.Nodes[0].ID && !list_ng_node.Contains(vSrcLine.Nodes[0].ID))
            {
                Node1 = vDesLine.Nodes[1];
                Node2 = vSrcLine.Nodes[0];
                Node12 = vDesLine.Nodes[0];
                Node22 = vSrcLine.Nodes[1];
            }
            else if (vDesLine.Nodes[1].ID == vSrcLine.Nodes[1].ID && !list_ng_node.Contains(vSrcLine.Nodes[1].ID))
            {
                Node1 = vDesLine.Nodes[1];
                Node2 = vSrcLine.Nodes[1];
                Node12 = vDesLine.Nodes[0];
                Node22 = vSrcLine.Nodes[0];
            }

            if (Node1 != null) //２ノードが同じ頂点にある場合
            {
                //回転方向が正しいかどうか
                //直線作成(候補)
                a1 = stDraw.GetAngle(Node1.X, Node1.Y, Node12.X, Node12.Y);
                // Compares the direction from the shared node to Node12 with the direction from
                // Node22 to the shared node. The lines are joined only when these agree within 0.1
                // in XY, XZ and YZ.
                a2 = stDraw.GetAngle(Node22.X, Node22.Y, Node2.X, Node2.Y);
                if (Math.Abs(a1 - a2) < 0.1)
                {
                    a1 = stDraw.GetAngle(Node1.X, Node1.Z, Node12.X, Node12.Z);
                    a2 = stDraw.GetAngle(Node22.X, Node22.Z, Node2.X, Node2.Z);
                    if (Math.Abs(a1 - a2) < 0.1)
                    {
                        a1 = stDraw.GetAngle(Node1.Y, Node1.Z, Node12.Y, Node12.Z);
                        a2 = stDraw.GetAngle(Node22.Y, Node22.Z, Node2.Y, Node2.Z);
                        if (Math.Abs(a1 - a2) < 0.1)
                        {
                            // The merged line spans the two far ends and starts with empty
                            // Elements and Propertys lists.
                            return new Line(Node12, Node22);
                        }
                    }
                }
            }
            // Null means there was no shared endpoint, the shared endpoint is in list_ng_node, or
            // the directions did not agree.
            return null;
        }
    }
}
