/*
 * Maps between global coordinates (Point3d) and screen view coordinates (PointF or Point), and
 * stores per-item parameter bags. TransFormer holds two pieces of state: a scale in global units
 * per view unit, and the view position where the global origin is drawn. Every conversion and zoom
 * reads both, and single-point math is handed to stDraw helpers that receive the transformer
 * itself. Fitting first picks a scale and then anchors a global point to a view point, so the
 * scale must be settled before the origin is derived from it. Property keeps typed key/value
 * parameters with fallback values for missing keys, and PropertysFind turns an ID or instance into
 * match predicates.
 */
using System;

using System.Collections;
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Norbetra
{
	// 変換
	public class TransFormer
	{
		/// <summary>
		/// Delegates to Init, so the transformer starts with the stock scale and origin and counts
		/// as not yet set, which keeps every Zoom overload inert.
		/// </summary>
		public TransFormer()
		{
			Init();
		}
		/// <summary>
		/// Starts from an explicit scale and origin and raises the first-set and scale-changed
		/// flags; m_SetValue is not assigned here and stays false, unlike after Init.
		/// </summary>
		public TransFormer(double vScale, PointF vGlobalOriginOnView)
		{
			m_FirstSet = true;
			m_Scale = vScale;
			m_GlobalOriginOnView = vGlobalOriginOnView;
			m_ScaleChanged = true;
		}

		/// <summary>
		/// Resets to a scale of 0.05 global units per view unit, with the global origin drawn at
		/// view (100,220); clearing m_FirstSet makes Zoom return at once until a scale or origin is
		/// set again.
		/// </summary>
		public void Init()
		{
			m_FirstSet = false;
			m_SetValue = true;
			m_Scale = 0.05;
			m_GlobalOriginOnView = new PointF(100,220);
			m_ScaleChanged = false;
		}
		public bool IsSetValue()
		{
			return m_SetValue;
		}
		public bool IsFirstSet()
		{
			return m_FirstSet;
		}


		/// <summary>
		/// Becomes true once a caller sets the scale or origin; every Zoom overload checks it
		/// first.
		/// </summary>
		private bool m_FirstSet;
		private bool m_SetValue;
		/// <summary>
		/// Global units per one view unit: GetGLength multiplies a view length by it, and
		/// SetFromRect derives it as global extent divided by view extent.
		/// </summary>
		private double m_Scale;
		public double Scale
		{
			get { return m_Scale; }
			set
			{
				// Assigning the current value returns before the flags, so it neither marks the
				// transformer set nor raises ScaleChanged.
				if (m_Scale == value) return;
				m_Scale = value;
				m_FirstSet = true;
				m_ScaleChanged = true;
			}
		}
		/// <summary>
		/// View coordinates at which the global origin is drawn, the translation part of the
		/// mapping.
		/// </summary>
		private PointF m_GlobalOriginOnView;
		/// <summary>
		/// Raised by the Scale setter, the value constructor and SetFromRect, and cleared only when
		/// a caller writes false through ScaleChanged, so a consumer can react to one rescale and
		/// then reset it.
		/// </summary>
		private bool m_ScaleChanged;
		public bool ScaleChanged
		{
			get { return m_ScaleChanged; }
			set { m_ScaleChanged = value; }
		}

		/// <summary>
		/// Factor for the global-to-view direction, derived from Scale through stcc; the GetVLength
		/// methods multiply global lengths by it.
		/// </summary>
		public double ScaleGtoV
		{
			get
			{
				return stcc.Dev(1, Scale);
			}
		}
		public float ScaleFGtoV
		{
			get
			{
				return stcc.DevFloat(1, Scale);
			}
		}

		public float ScaleF
		{
			get
			{
				return stcc.Float(Scale);
			}
		}

		public double GetVLength(double vGLength)
		{
			return vGLength * ScaleGtoV;
		}
		public float GetVLengthF(double vGLength)
		{
			return stcc.Float(vGLength * ScaleGtoV);
		}
		public int GetVLengthI(double vGLength)
		{
			return stcc.Int(vGLength * ScaleGtoV);
		}
		public int GetVLengthRound(double vGLength)
		{
			return stcc.IntRound(vGLength * ScaleGtoV);
		}
		/// <summary>
		/// View-to-global direction: for example, 200 view units at scale 0.05 give 10 global
		/// units.
		/// </summary>
		public double GetGLength(float vViewLength)
		{
			return vViewLength * Scale;
		}
		public float GetGLengthF(float vViewLength)
		{
			return stcc.Float(vViewLength * Scale);
		}
		
		public PointF GlobalOriginOnView
		{
			get { return m_GlobalOriginOnView; }
			set
			{
				m_GlobalOriginOnView = value;
				m_FirstSet = true;
			}
		}
		/// <summary>
		/// Reading gives the global point under view (0,0); writing derives the origin from the
		/// current Scale, with X negated and Y not, so set Scale before assigning this.
		/// </summary>
		public Point3d ViewOriginOnGlobal
		{
			get
			{
				return GetGlobalPoint(new PointF(0, 0));
			}
			set
			{
				PointF vFpnt = new PointF();
				vFpnt.X = stcc.DevFloat(value.X, Scale) * -1;
				vFpnt.Y = stcc.DevFloat(value.Y, Scale);
				GlobalOriginOnView = vFpnt;
				m_FirstSet = true;
			}
		}
		/// <summary>
		/// Shrinks the target by the padding on every side before fitting; a 200x100 rectangle at
		/// (0,0) with padding 10 becomes (10,10) to (190,90).
		/// </summary>
		public bool SetFromRect(Point3d vGlobalPoint1, Point3d vGlobalPoint2, Rectangle vViewRect, int vPaddingSize)
		{
			return SetFromRect(vGlobalPoint1, vGlobalPoint2, new PointF(vViewRect.X + vPaddingSize, vViewRect.Y + vPaddingSize), new PointF(vViewRect.Right - vPaddingSize, vViewRect.Bottom - vPaddingSize));
		}
		public bool SetFromRect(Point3d vGlobalPoint1, Point3d vGlobalPoint2, Rectangle vViewRect)
		{
			return SetFromRect(vGlobalPoint1, vGlobalPoint2, new PointF(vViewRect.X, vViewRect.Y), new PointF(vViewRect.Right, vViewRect.Bottom));
		}
		public bool SetFromRect(Point3d vGlobalPoint1, Point3d vGlobalPoint2, RectangleF vViewRect)
		{
			return SetFromRect(vGlobalPoint1, vGlobalPoint2, new PointF(vViewRect.X, vViewRect.Y), new PointF(vViewRect.Right, vViewRect.Bottom));
		}
		public bool SetFromRect(Point3d vGlobalPoint1, Point3d vGlobalPoint2, PointF vViewPoint1, PointF vViewPoint2)
		{
			// Corners are normalized to min and max first, so the two points may be passed in any
			// order.
			Point3d vPnt3Max = stDraw.GetMaxPoint3d(vGlobalPoint1, vGlobalPoint2);
			Point3d vPnt3Min = stDraw.GetMinPoint3d(vGlobalPoint1, vGlobalPoint2);
			PointF vPntMax = stDraw.GetMaxPointF(vViewPoint1, vViewPoint2);
			PointF vPntMin = stDraw.GetMinPointF(vViewPoint1, vViewPoint2);

			double vGLength_X = Math.Abs(vPnt3Max.X - vPnt3Min.X);
			double vGLength_Y = Math.Abs(vPnt3Max.Y - vPnt3Min.Y);
			// A box with zero width or height in global space returns false and leaves scale and
			// origin unchanged.
			if( vGLength_X == 0 || vGLength_Y == 0)return false;

			double vVLength_X = Math.Abs(vPntMax.X - vPntMin.X);
			double vVLength_Y = Math.Abs(vPntMax.Y - vPntMin.Y);

			// Uses the X-fit scale unless it would leave the global Y extent overflowing, in which
			// case the larger Y-fit scale wins. Example: a global 1000x400 box in a 500x100 view
			// gives 2, but 2*100=200<400, so the scale becomes 4.
			m_Scale = vGLength_X / vVLength_X;
			if (m_Scale * vVLength_Y < vGLength_Y)
			{
				m_Scale = vGLength_Y / vVLength_Y;
			}
			// m_Scale is written directly, bypassing the Scale setter; m_FirstSet still becomes
			// true through the GlobalOriginOnView setter that SetLinkPoint reaches.
			m_ScaleChanged = true;
			// Pins the two box centres together, so the fitted box is centred in the view with
			// slack on the axis that did not decide the scale.
			SetLinkPoint(vPnt3Min, vPnt3Max, vPntMin, vPntMax);
			return true;
		}
		public void SetLinkPoint(Point3d vGlobalPoint1, Point3d vGlobalPoint2, PointF vViewPoint1, PointF vViewPoint2)
		{
			SetLinkPoint(stDraw.GetCenterPoint3d(vGlobalPoint1, vGlobalPoint2), stDraw.GetCenterPointF(vViewPoint1, vViewPoint2));
		}
		/// <summary>
		/// Picks the origin so that vGlobalPoint is drawn at vViewPoint under the current Scale,
		/// using the same sign pattern as the ViewOriginOnGlobal setter.
		/// </summary>
		public void SetLinkPoint(Point3d vGlobalPoint, PointF vViewPoint)
		{
			float vViewOriginX = stcc.DevFloat(vGlobalPoint.X, Scale) * -1;
			float vViewOriginY = stcc.DevFloat(vGlobalPoint.Y, Scale);
			GlobalOriginOnView  = new PointF(vViewPoint.X + vViewOriginX, vViewPoint.Y + vViewOriginY);
		}
		/// <summary>
		/// Maps the two view corners to global with the current mapping, then refits that global
		/// box to the whole rectangle, so a smaller drag box zooms in.
		/// </summary>
		public void Zoom(Rectangle vViewRect, Point vPnt1, Point vPnt2)
		{
			if(! m_FirstSet)return;
			Point vPnt1_Int = stDraw.GetMinPoint(vPnt1, vPnt2);
			Point vPnt2_Int = stDraw.GetMaxPoint(vPnt1, vPnt2);
			Point3d vPnt3Min = GetGlobalPointMin(vPnt1_Int, vPnt2_Int);
			Point3d vPnt3Max = GetGlobalPointMax(vPnt1_Int, vPnt2_Int);
			SetFromRect(vPnt3Min, vPnt3Max, vViewRect);
		}
		/// <summary>
		/// Selects a box inset from each edge by an amount derived from vWidthUp and vHeightUp,
		/// then zooms to it, keeping the rectangle's centre in place.
		/// </summary>
		public void Zoom(Rectangle vViewRect, int vWidthUp, int vHeightUp)
		{
			if(! m_FirstSet)return;
			Point vPnt1_Int = new Point();
			vPnt1_Int.X = vViewRect.Left + stcc.DevInt(vWidthUp, 2);
			vPnt1_Int.Y = vViewRect.Top + stcc.DevInt(vHeightUp, 2);
			Point vPnt2_Int = new Point();
			vPnt2_Int.X = vViewRect.Right - stcc.DevInt(vWidthUp, 2);
			vPnt2_Int.Y = vViewRect.Bottom - stcc.DevInt(vHeightUp, 2);
			Zoom(vViewRect, vPnt1_Int, vPnt2_Int);
		}
		public void Zoom(Rectangle vViewRect, int vWidthUp, int vHeightUp, Point vCenterPoint)
		{
			// Builds a box around vCenterPoint whose half-extents come from the rectangle size
			// minus vWidthUp and vHeightUp, so the given point becomes the new view centre.
			if(! m_FirstSet)return;
			Point vPnt1_Int = new Point();
			vPnt1_Int.X = vCenterPoint.X - stcc.DevInt(vViewRect.Width - vWidthUp, 2);
			vPnt1_Int.Y = vCenterPoint.Y - stcc.DevInt(vViewRect.Height - vHeightUp, 2);
			Point vPnt2_Int = new Point();
			vPnt2_Int.X = vCenterPoint.X + stcc.DevInt(vViewRect.Width - vWidthUp, 2);
			vPnt2_Int.Y = vCenterPoint.Y + stcc.DevInt(vViewRect.Height - vHeightUp, 2);
			Zoom(vViewRect, vPnt1_Int, vPnt2_Int);
		}
		public void SetGlobalOriginOnView(float vX, float vY)
		{
			GlobalOriginOnView = new PointF(vX, vY);
		}
		/// <summary>
		/// Pans by adding a view-unit offset to the current origin; going through the property also
		/// marks the transformer as set.
		/// </summary>
		public void MoveGlobalOriginOnView(float vX, float vY)
		{
			GlobalOriginOnView = new PointF(m_GlobalOriginOnView.X + vX, m_GlobalOriginOnView.Y + vY);
		}
		/// <summary>
		/// The conversion is done by stDraw, which reads this transformer's Scale and origin.
		/// </summary>
		public Point3d GetGlobalPoint(Point vViewPoint)
		{
			return stDraw.ccGlobalPoint(vViewPoint, this);
		}
		/// <summary>
		/// Zoom uses this pair, with GetGlobalPointMax, to turn view corners into a global box.
		/// </summary>
		public Point3d GetGlobalPointMin(Point vViewPoint1, Point vViewPoint2)
		{
			Point3d vPnt3d1 = GetGlobalPoint(vViewPoint1);
			Point3d vPnt3d2 = GetGlobalPoint(vViewPoint2);
			return stDraw.GetMinPoint3d(vPnt3d1, vPnt3d2);
		}
		public Point3d GetGlobalPointMax(Point vViewPoint1, Point vViewPoint2)
		{
			Point3d vPnt3d1 = GetGlobalPoint(vViewPoint1);
			Point3d vPnt3d2 = GetGlobalPoint(vViewPoint2);
			return stDraw.GetMaxPoint3d(vPnt3d1, vPnt3d2);
		}
		public Point3d GetGlobalPointMin(PointF vViewPoint1, PointF vViewPoint2)
		{
			Point3d vPnt3d1 = GetGlobalPoint(vViewPoint1);
			Point3d vPnt3d2 = GetGlobalPoint(vViewPoint2);
			return stDraw.GetMinPoint3d(vPnt3d1, vPnt3d2);
		}
		public Point3d GetGlobalPointMax(PointF vViewPoint1, PointF vViewPoint2)
		{
			Point3d vPnt3d1 = GetGlobalPoint(vViewPoint1);
			Point3d vPnt3d2 = GetGlobalPoint(vViewPoint2);
			return stDraw.GetMaxPoint3d(vPnt3d1, vPnt3d2);
		}
		public Point3d GetGlobalPoint(PointF vViewPoint)
		{
			return stDraw.ccGlobalPoint(vViewPoint, this);
		}
		public Point GetViewPoint(Point3d vGlobalPoint)
		{
			return stDraw.ccViewPoint(vGlobalPoint, this);
		}
		public PointF GetViewPointF(Point3d vGlobalPoint)
		{
			return stDraw.ccViewPointF(vGlobalPoint, this);
		}
		/// <summary>
		/// Rebuilds the rectangle from the min and max of the converted corners, so width and
		/// height come out nonnegative whatever the corner order.
		/// </summary>
		public RectangleF GetViewRectangleF(Point3d vGlobalPoint1, Point3d vGlobalPoint2)
		{
			PointF vViewFPnt1 = GetViewPointF(vGlobalPoint1);
			PointF vViewFPnt2 = GetViewPointF(vGlobalPoint2);
			PointF vViewFPntMin = stDraw.GetMinPointF(vViewFPnt1, vViewFPnt2);
			PointF vViewFPntMax = stDraw.GetMaxPointF(vViewFPnt1, vViewFPnt2);
			RectangleF vViewRF = new RectangleF(vViewFPntMin, new SizeF(Math.Abs(vViewFPntMax.X - vViewFPntMin.X), Math.Abs(vViewFPntMax.Y - vViewFPntMin.Y)));
			return vViewRF;
		}
	}

	public struct Point3d
	{
		public double X;
		public double Y;
		public double Z;
		public Point3d(double vX, double vY, double vZ)
		{
			this.X = vX;
			this.Y = vY;
			this.Z = vZ;
		}
	}
	public struct Point2f
	{
		public float X;
		public float Y;
		public Point2f(float vX, float vY)
		{
			this.X = vX;
			this.Y = vY;
		}
	}
	public struct Point2d
	{
		public double X;
		public double Y;
		public Point2d(double vX, double vY)
		{
			this.X = vX;
			this.Y = vY;
		}
	}

	//==============================================
	public class Property
	{
		/// <summary>
		/// One shared mutable instance, so any change made through NullProperty is seen by every
		/// holder of it.
		/// </summary>
		public static Property NullProperty = new Property();

		public Property()
		{
			m_SetID = 0;
			m_ID = 0;
		}

		//ID
		private int m_SetID;
		//ペンID 例：ep ef
		private int m_ID;
		//ブラシID 例：eb
		private int m_ID2;
		//色データ
		private Color m_Color = Color.Transparent;
		//属性 線の形状 NONE NSEW NSEW_TRI NS EW
		private int m_IFLG;

		//タイトル　パラメータ名連続数入力
		public String title = "";

		//数値入力形式　整数
		public int num_lam;
		//数値入力形式　小数
		public int num_val;
		//形状要素　口 → 口～
		public int num_outline;
		//形状要素　(口壁から)△穴 → (口壁から)△穴～
		public int num_outline_2;

		//パラメータデータ int型
		public SortedList<String, int> InfoInt = new SortedList<String, int>();
		//パラメータデータ double型
		public SortedList<String, double> InfoDouble = new SortedList<String, double>();
		//パラメータデータ String型
		public SortedList<String, String> InfoStr = new SortedList<String, String>();

		/// <summary>
		/// A missing key returns 0, so an absent key cannot be told from a stored 0; check
		/// InfoDouble.ContainsKey when that matters.
		/// </summary>
		public double getDouble(String v_key)
		{
			if (!InfoDouble.ContainsKey(v_key)) return 0;
			return InfoDouble[v_key];
		}

		public int getInt(String v_key)
		{
			if (!InfoInt.ContainsKey(v_key)) return 0;
			return InfoInt[v_key];
		}

		public String getStr(String v_key)
		{
			if (!InfoStr.ContainsKey(v_key)) return "";
			return InfoStr[v_key];
		}
		/// <summary>
		/// Converts through stcc before storing, then adds the key or overwrites its existing
		/// entry; setInt and setStr follow the same pattern.
		/// </summary>
		public void setDouble(string v_key, object v_val)
		{
			double vValue = stcc.Double(v_val);
			if (! InfoDouble.ContainsKey(v_key))
			{
				InfoDouble.Add(v_key, vValue);
			}
			else
			{
				InfoDouble[v_key] = vValue;
			}			
		}
		public void setInt(string v_key, object v_val)
		{
			int vValue = stcc.Int(v_val);
			if (!InfoInt.ContainsKey(v_key))
			{
				InfoInt.Add(v_key, vValue);
			}
			else
			{
				InfoInt[v_key] = vValue;
			}
		}
		public void setStr(string v_key, object v_val)
		{
			string vValue = stcc.Str(v_val);
			if (!InfoStr.ContainsKey(v_key))
			{
				InfoStr.Add(v_key, vValue);
			}
			else
			{
				InfoStr[v_key] = vValue;
			}
		}
		
		//ID
		public int ID
		{
			get { return m_ID; }
			set { m_ID = value; }
		}
		//ID2
		public int ID2
		{
			get { return m_ID2; }
			set { m_ID2 = value; }
		}
		//IFLG
		public int IFLG
		{
			get { return m_IFLG; }
			set { m_IFLG = value; }
		}
		//色
		public Color Color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		//プロパティクローン
		public Property Clone()
		{
			return Clone(m_ID);
		}
		/// <summary>
		/// Copies the three parameter lists into new SortedLists, so edits to the clone's lists do
		/// not reach the original; m_SetID and the num_ fields are not copied and stay at their
		/// defaults.
		/// </summary>
		public Property Clone(int vID)
		{
			Property vProperty = new Property();
			vProperty.ID = vID;
			vProperty.Color = m_Color;
			vProperty.ID2 = m_ID2;
			vProperty.IFLG = m_IFLG;
			vProperty.title = title;
			vProperty.InfoInt = new SortedList<String, int>(InfoInt);
			vProperty.InfoDouble = new SortedList<String, double>(InfoDouble);
			vProperty.InfoStr = new SortedList<String, String>(InfoStr);
			return vProperty;
		}
	}

	//同じ従属プロパティかどうかの判定に使うクラス==============
	public class PropertysFind
	{
		/// <summary>
		/// Targets for the two predicates below, which fit Predicate&lt;Property&gt; for List.Find
		/// and FindAll.
		/// </summary>
		public int FindID;
		public Property FindProperty;
		public PropertysFind()
		{
			FindID = 0;
		}
		public PropertysFind(int vFindID)
		{
			FindID = vFindID;
		}
		public bool MatchID(Property vProp) { return vProp.ID == FindID; }
		/// <summary>
		/// Property has no Equals override, so this matches only the very instance in FindProperty;
		/// a clone with identical data does not match.
		/// </summary>
		public bool MatchProperty(Property vProp) { return vProp.Equals(FindProperty); }
	}
}
