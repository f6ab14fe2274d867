/*
 * Value types for 2-D geometry data: points with an id, coordinates and a flagged value; segments
 * with two endpoints and string keys; id lists; triangles with per-vertex arrays; and polylines as
 * segment lists. Being structs, they are copied on assignment, and their array and list fields
 * stay null until set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Norbetra;


namespace Gallerex
{
    struct ElGrid
    {
        public int id;
        public double x;
        public double y;

        public bool flg_ast_val;
        public double ast_val;
    }

    /// <summary>
    /// 連結要素
    /// </summary>
    struct ElLine
    {
        public int id;
        public Point2d pnt1;
        public Point2d pnt2;

        /// <summary>
        /// 点1(or点1ラインID)
        /// </summary>
        public string key1;
        /// <summary>
        /// 点2(or点2ラインID)
        /// </summary>
        public string key2;

        /// <summary>
        /// Key1とKey2を入れ替える
        /// </summary>
        public void irekae()
        {
            // Swaps the points and keys together so that pnt1 stays paired with key1. On a struct
            // this changes only the variable it is called on, and an element read from a List is a
            // copy.
            Point2d s_tmp_pnt = pnt2;
            pnt2 = pnt1;
            pnt1 = s_tmp_pnt;

            string s_tmp_key = key2;
            key2 = key1;
            key1 = s_tmp_key;

        }

        /// <summary>
        /// ラインオブジェクトユニークキー
        /// </summary>
        public string Key
        {
            get
            {
                // Orders the two keys numerically so that a reversed segment yields the same Key.
                // Each "-" becomes "000" first, so key1 "5" and key2 "3-1" compare as 5 and 30001
                // and give "5_3-1" either way round.
                if (stcc.Long(key1.Replace("-","000")) < stcc.Long(key2.Replace("-", "000")))
                {
                    return key1 + "_" + key2;
                }
                else
                {
                    return key2 + "_" + key1;
                }
            }
        }

   }

    /// <summary>
    /// 自然節点番号要素
    /// </summary>
    struct ElPlane
    {
        public int id;
        public int[] grid_id;
    }

    struct ElTri
    {
        public Point2d[] ar_pnt;
        public double[] ar_ast_val;
        public int[] ar_id;
        public int[] ar_ndx;
        public double aspg;
        public double bspg;
        public double cspg;
    }

    struct ElPolyline
    {
        public List<ElLine> list_line;   //線分リスト
    }
}
