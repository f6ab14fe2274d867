/*
 * Static geometry and color helpers for drawing: angle math in degrees, point-in-polygon and
 * point-on-segment tests, segment crossing and line–circle intersection, distances and midpoints,
 * and conversion between view pixels and global coordinates through a TransFormer. The angle
 * helpers feed the distance routines. GetLengthLinePoint measures the angle at each segment end
 * with GetAngle and GetAngleDistanceMin, then turns it into a perpendicular distance through
 * GetMovePoint, and OnLine builds on that distance. The color helpers convert between RGB on 0–255
 * and hue in degrees with saturation and brightness on 0–1, and derive palette colors from an
 * index. CreateMetafile replaces a caller-owned metafile, stream and transformer together; the
 * class keeps no state, and every member except GetFemapColor is static.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

namespace Norbetra
{
    public class stDraw
    {

        // Degree to Radian
        public static double GetRadian(double vAngle) { return stcc.Dev(Math.PI * vAngle, 180.0); } // 라디안계산

        // 각도간거리
        public static double GetAngleDistance(double vStartAngle, double vEndAngle)
        {
            // Measures the sweep from vStartAngle up to vEndAngle in the increasing direction,
            // wrapping through 360 when the end is smaller. Start 350 and end 10 give 10 + 360 -
            // 350 = 20, while start 10 and end 350 give 340. The result stays within 0 up to 360
            // only when both inputs already lie in that range.
            if (vEndAngle < vStartAngle)
            {
                return vEndAngle + 360.0 - vStartAngle;
            }
            else
            {
                return vEndAngle - vStartAngle;
            }
        }

        // 각도간거리(최단거리)
        public static double GetAngleDistanceMin(double vAngle1, double vAngle2)
        {
            // Takes the shorter of the two wrapped sweeps, giving the unsigned gap between the
            // directions, 0 to 180 for inputs in 0–360. For angles 10 and 350 the sweeps are 340
            // and 20, so 20 is returned. GetLengthLinePoint relies on this range when it tests for
            // 90 or more.
            double vAngle11 = GetAngleDistance(vAngle1, vAngle2);
            double vAngle12 = GetAngleDistance(vAngle2, vAngle1);
            if (vAngle11 < vAngle12)
            {
                return vAngle11;
            }
            else
            {
                return vAngle12;
            }
        }

        public static void GetMovePoint(double vAngle, double vDistance, out double rX, out double rY)
        {
            // Returns an offset, not an absolute point, reached by moving vDistance along vAngle
            // degrees counterclockwise from +X in math axes. rX is cosine times distance and rY is
            // sine times distance; GetLengthLinePoint reads the sine part back as a perpendicular
            // distance.
            double vAngle2 = vAngle;
            for (; vAngle2 < 0; vAngle2 += 360.0) // 음수라디안은 양수로변경
            {
            }

            for (; vAngle2 >= 360; vAngle2 -= 360.0) // 360이상은 변경
            {
            }

            rX = Math.Cos(GetRadian(vAngle)) * vDistance;
            rY = Math.Sin(GetRadian(vAngle)) * vDistance;
        }

        // 윈도우즈성향의 좌표계에서 각도
        public static double GetAngle(double vOriginX, double vOriginY, double vX, double vY)
        {
            // atan2 takes the Y difference first, so the angle runs counterclockwise from +X when
            // Y grows upward, and a target equal to the origin yields 0.
            double vAngle = Math.Atan2(vY - vOriginY, vX - vOriginX) * 180.0 / Math.PI;
            // Shifts the negative half of atan2's range up by 360, so callers get 0 up to 360. For
            // example, (0,-1) seen from (0,0) gives -90, which becomes 270.
            if (vAngle < 0.0)
            {
                vAngle += 360;
            }

            return vAngle;
        }

        // 윈도우즈성향의 좌표계에서 각도
        public static double GetAngleView(int vOriginX, int vOriginY, int vX, int vY)
        {
            // Negates both Y values so that screen coordinates, where Y grows downward, get angles
            // that increase counterclockwise as seen on screen. Origin (0,0) and target (0,-10),
            // which lies above it on screen, become GetAngle(0,0,0,10) and return 90.
            return GetAngle(stcc.Double(vOriginX), stcc.Double(-vOriginY), stcc.Double(vX), stcc.Double(-vY));
        }

        // 윈도우즈성향의 좌표계에서 각도
        public static double GetAngleView(Point vOriginPnt, Point vTargetPnt)
        {
            // Applies the same Y flip as the integer overload, taking the coordinates from two
            // Point values.
            return GetAngle(stcc.Double(vOriginPnt.X), stcc.Double(-vOriginPnt.Y), stcc.Double(vTargetPnt.X), stcc.Double(-vTargetPnt.Y));
        }

        // 교차점 리턴 함수
        public static bool IsPointInPolygon(Point pointTarget, Point[] aPoint)
        {
            // Computes a winding number. Each polygon edge that crosses the target's horizontal
            // line at or to the right of the target adds +1 or -1, depending on its vertical
            // direction. Any nonzero total means inside, so a region that a self-crossing outline
            // wraps twice also counts as inside.
            int nCross = 0;

            // This overload returns false for a null array; the PointF and Point2d overloads read
            // Length first and throw instead.
            if (aPoint is null) return false;

            var nCount = aPoint.Length;

            // An empty vertex list encloses nothing.
            if (nCount <= 0)
            {
                return false;
            }

            var PolyPoint = aPoint[0];
            // X0 and Y0 record whether the current vertex's X and Y are greater than or equal to
            // the target's. Comparing these flags between consecutive vertices finds the edges
            // that straddle the target's Y without any arithmetic.
            bool X0 = pointTarget.X <= PolyPoint.X;
            bool Y0 = pointTarget.Y <= PolyPoint.Y;
            Point p = default;
            // i runs up to nCount inclusive and wraps with i % nCount, so the closing edge from
            // the last vertex back to aPoint[0] is tested too. Example: for the square
            // (0,0),(10,0),(10,10),(0,10) and target (5,5), only the edge (10,0)→(10,10) lies
            // wholly right of the target and crosses its Y. That edge adds +1, so the point is
            // inside.
            for (int i = 1; i <= nCount; i++)
            {
                p = aPoint[i % nCount];
                bool X1 = pointTarget.X <= p.X;
                bool Y1 = pointTarget.Y <= p.Y;

                // Y0 differing from Y1 means one end is at or above the target's Y and the other
                // below it. The edge therefore crosses the horizontal line, and its two Y values
                // differ, which keeps the interpolation's divisor away from zero.
                if (Y0 != Y1)
                {
                    // When both ends lie on the same side in X no intersection is needed: an edge
                    // wholly to the right counts, and one wholly to the left does not.
                    if (X0 == X1)
                    {
                        if (X0)
                        {
                            // Y0 true means the edge runs from the greater-or-equal Y toward a
                            // smaller Y and counts -1; the opposite direction counts +1. An
                            // outline passing the same way back and forth therefore cancels out.
                            nCross += Y0 ? -1 : 1;
                        }
                    }
                    else if ((pointTarget.X <= (PolyPoint.X + ((p.X - PolyPoint.X) * (pointTarget.Y - PolyPoint.Y) / (p.Y - PolyPoint.Y)))))
                    {
                        // Reached when the edge's X at the target's Y is at or right of the
                        // target. That X is found by linear interpolation in int arithmetic, so
                        // its division truncates toward zero before the comparison.
                        nCross += Y0 ? -1 : 1;
                    }
                }

                // Moves the current vertex and its flags forward, so each edge reuses the
                // comparisons already made for its start.
                PolyPoint = p;
                X0 = X1;
                Y0 = Y1;
            }

            // A nonzero total means inside; a loop circling the point the other way gives -1 and
            // is also inside.
            return !(0 == nCross); // 교차점 리턴
        }

        // 교차점 리턴 함수
        public static bool IsPointInPolygon(PointF pointTarget, PointF[] aPoint)
        {
            int nCross = 0;

            // There is no null check here, so a null array throws when Length is read.
            int nCount = aPoint.Length;

            if (nCount <= 0)
                return false;

            var PolyPoint = aPoint[0];
            bool X0 = pointTarget.X <= PolyPoint.X;
            bool Y0 = pointTarget.Y <= PolyPoint.Y;
            PointF p = default;
            for (int i = 1; i <= nCount; i++)
            {
                p = aPoint[i % nCount];
                bool X1 = pointTarget.X <= p.X;
                bool Y1 = pointTarget.Y <= p.Y;

                if (Y0 != Y1)
                {
                    if (X0 == X1)
                    {
                        if (X0)
                        {
                            nCross += Y0 ? -1 : 1;
                        }
                    }
                    else
                    {
                        // Interpolates in double, so no truncation happens; otherwise the rules
                        // match the Point overload.
                        double crossX = PolyPoint.X + ((p.X - PolyPoint.X) * (pointTarget.Y - PolyPoint.Y) / (p.Y - PolyPoint.Y));
                        if (pointTarget.X <= crossX)
                        {
                            nCross += Y0 ? -1 : 1;
                        }
                    }
                }

                PolyPoint = p;
                X0 = X1;
                Y0 = Y1;
            }
            // 교차점 리턴
            return !(0 == nCross);
        }

        public static bool IsPointInPolygon(Point2d pointTarget, Point2d[] aPoint)
        {
            // Runs the same winding-number test as the PointF overload, using Point2d's double
            // coordinates.
            int nCross = 0;

            int nCount = aPoint.Length;

            if (nCount <= 0)
                return false;

            var PolyPoint = aPoint[0];
            bool X0 = pointTarget.X <= PolyPoint.X;
            bool Y0 = pointTarget.Y <= PolyPoint.Y;
            Point2d p = default;
            for (int i = 1; i <= nCount; i++)
            {
                p = aPoint[i % nCount];
                bool X1 = pointTarget.X <= p.X;
                bool Y1 = pointTarget.Y <= p.Y;

                if (Y0 != Y1)
                {
                    if (X0 == X1)
                    {
                        if (X0)
                        {
                            nCross += Y0 ? -1 : 1;
                        }
                    }
                    else
                    {
                        double crossX = PolyPoint.X + ((p.X - PolyPoint.X) * (pointTarget.Y - PolyPoint.Y) / (p.Y - PolyPoint.Y));
                        if (pointTarget.X <= crossX)
                        {
                            nCross += Y0 ? -1 : 1;
                        }
                    }
                }

                PolyPoint = p;
                X0 = X1;
                Y0 = Y1;
            }

            // 교차점 리턴
            return !(0 == nCross);
        }

        // 점이 선위에 있는지 확인합니다.
        public static bool OnLine(Point pt1, Point pt2, Point ptDes)
        {
            // Widens the points to Point2d through ccPoint2d, whose int path passes each
            // coordinate through stcc.Float, so all overloads share one tolerance logic.
            return OnLine(ccPoint2d(pt1), ccPoint2d(pt2), ccPoint2d(ptDes));
        }

        // 점이 선위에 있는지 확인합니다.
        public static bool OnLine(PointF pt1, PointF pt2, PointF ptDes)
        {
            return OnLine(ccPoint2d(pt1), ccPoint2d(pt2), ccPoint2d(ptDes));
        }

        // 점이 선위에 있는지 확인합니다.
        public static bool OnLine(Point2d pt1, Point2d pt2, Point2d ptDes)
        {
            // 범위 밖의 점은 계산 할 필요가없는 명확한 점입니다.
            double minX = pt1.X;
            double maxX = pt2.X;
            // Orders the segment's X bounds so the range test works whichever end comes first.
            if (pt1.X > pt2.X)
            {
                minX = pt2.X;
                maxX = pt1.X;
            }

            // A point outside the X range is rejected unless it sits within 0.00001 of either
            // bound. The empty branches mean such a near miss falls through to the remaining
            // checks.
            if (ptDes.X < minX || maxX < ptDes.X)
            {
                double diffValue1 = Math.Abs(ptDes.X - minX);
                double diffValue2 = Math.Abs(ptDes.X - maxX);
                if (diffValue1 < 0.00001)
                {
                }
                else if (diffValue2 < 0.00001)
                {
                }
                else
                {
                    return false;
                }
            }

            // minX and maxX are reused for the Y bounds, with the same ordering and the same
            // 0.00001 slack.
            minX = pt1.Y;
            maxX = pt2.Y;
            if (pt1.Y > pt2.Y)
            {
                minX = pt2.Y;
                maxX = pt1.Y;
            }

            if (ptDes.Y < minX || maxX < ptDes.Y)
            {
                double diffValue1 = Math.Abs(ptDes.Y - minX);
                double diffValue2 = Math.Abs(ptDes.Y - maxX);
                if (diffValue1 < 0.00001)
                {
                }
                else if (diffValue2 < 0.00001)
                {
                }
                else
                {
                    return false;
                }
            }

            // Inside the box, the last test is the distance to the segment, accepted up to 0.0001.
            // Example: for the horizontal segment (0,0)–(10,0), the point (5,0.000005) passes and
            // lies 0.000005 away, so it is on the line. The point (5,0.00005) already fails the Y
            // box check.
            double distLine = GetLengthLinePoint(pt1.X, pt1.Y, pt2.X, pt2.Y, ptDes.X, ptDes.Y);
            if (distLine > 0.0001)
                return false;
            return true;
        }

        public static int LineCrossCheck(Point2d p1_1, Point2d p1_2, Point2d p2_1, Point2d p2_2, out Point2d p_out)
        {
            // Returns 0 when the segments do not meet and 1 for a single crossing written to
            // p_out. Returns 2 when parallel segments overlap or an end of the second coincides
            // with p1_1. p_out stays default unless the result is 1.
            p_out = default;
            Point2d p1 = default;
            Point2d p1_v = default;
            p1.X = p1_1.X;
            p1.Y = p1_1.Y;
            // Each segment becomes a start point plus a direction vector, so a point on it is
            // start + parameter × vector, with the parameter running from 0 to 1.
            p1_v.X = p1_2.X - p1_1.X;
            p1_v.Y = p1_2.Y - p1_1.Y;
            Point2d p2 = default;
            Point2d p2_v = default;
            p2.X = p2_1.X;
            p2.Y = p2_1.Y;
            p2_v.X = p2_2.X - p2_1.X;
            p2_v.Y = p2_2.Y - p2_1.Y;

            // 두 선분이 평행한 경우 verctor 값이 같으면 선분이 겹친 상태, 아니면 이 경우 교차하지 않음.
            if (CheckParallel(p1_v, p2_v))
            {
                // Parallel includes opposite directions, because CheckParallel compares the
                // absolute values of the unit components. The comparisons are exact, so directions
                // that differ only by rounding go on to the general branch below.
                bool EqP1 = false;
                bool EqP2 = false;

                // point가 겹쳤는지 체크
                Point2d p1_vtmp = default;
                Point2d p11 = default;
                p1_vtmp.X = p1_2.X - p1_1.X;
                p1_vtmp.Y = p1_2.Y - p1_1.Y;
                p11 = Vec2Normalize(p1_vtmp);
                Point2d p22 = default;
                Point2d p22tmp = default;
                p22tmp.X = p2_1.X - p1_1.X;
                p22tmp.Y = p2_1.Y - p1_1.Y;
                // Unit vector from p1_1 to p2_1; Vec2Normalize returns (0,0) for a zero vector,
                // and that marks p2_1 as coinciding with p1_1.
                p22 = Vec2Normalize(p22tmp);
                if (p22.X == 0.0 && p22.Y == 0.0)
                {
                    EqP1 = true;
                }

                Point2d p32 = default;
                Point2d p32tmp = default;
                p32tmp.X = p2_2.X - p1_1.X;
                p32tmp.Y = p2_2.Y - p1_1.Y;
                p32 = Vec2Normalize(p32tmp);
                if (p32.X == 0.0 && p32.Y == 0.0)
                {
                    EqP2 = true;
                }

                if (EqP1 || EqP2)
                {
                    // p1이 중첩되어 선분이 교차하는 case
                    return 2;
                }
                else
                {
                    // Checks whether p2_1 lies forward of p1_1 along the first segment's
                    // direction, with the unit vectors exactly equal. It counts as overlap if p2_1
                    // is no farther from p1_1 than p1_2, or if p2_2 points the other way (negative
                    // dot product), meaning the second segment reaches across p1_1. Example:
                    // (0,0)–(4,0) against (2,0)–(6,0) gives p22 = p11 = (1,0) and 2 ≤ 4, so 2.
                    if (p11.X == p22.X && p11.Y == p22.Y && (GetLength(p1_1, p2_1) <= GetLength(p1_1, p1_2) || p11.X * p32.X + p11.Y * p32.Y < 0.0))
                    {
                        // p2_1가 선분 위에 위치 -> 선분이 겹치는 상태
                        return 2;
                    }

                    // Mirror test with the roles of p2_1 and p2_2 swapped.
                    if (p11.X == p32.X && p11.Y == p32.Y && (GetLength(p1_1, p2_2) <= GetLength(p1_1, p1_2) || p11.X * p22.X + p11.Y * p22.Y < 0.0))
                    {
                        // p2_2가 선분 위에 위치 -> 선분이 겹치는 상태
                        return 2;
                    }
                }

                // 그 외의 경우 그냥 그대로 교차하지 않는 상태
                return 0;
            }

            // The formulas below divide by p1_v.X, so a vertical first segment is exchanged with
            // the second. Two vertical segments of nonzero length were already handled as
            // parallel.
            if (p1_v.X == 0.0)
            {
                SwapLineData(ref p1, ref p1_v, ref p2, ref p2_v);
            }

            // DN is the 2D cross product of the two directions; a zero value would divide by zero
            // in s, so it is reported as no crossing.
            double DN = p2_v.X * p1_v.Y - p2_v.Y * p1_v.X;
            if (DN == 0)
            {
                return 0;
            }

            // Solves p1 + t·p1_v = p2 + s·p2_v. The X equation gives t in terms of s, and
            // substituting that into the Y equation and clearing p1_v.X yields s. Example:
            // (0,0)–(4,4) against (0,4)–(4,0) gives DN = 32, s = 16/32 = 0.5, t = 0.5 and p_out
            // (2,2).
            double s = ((p2.Y - p1.Y) - (p2.X - p1.X) / p1_v.X * p1_v.Y) * p1_v.X / DN;
            double t = (p2.X + s * p2_v.X - p1.X) / p1_v.X;
            // Both parameters must lie in 0 to 1 inclusive for the hit to fall within both
            // segments, so touching endpoints still return 1.
            if (t < 0.0 || t > 1.0)
            {
                return 0;
            }

            if (s < 0.0 || s > 1.0)
            {
                return 0;
            }

            p_out.X = p1.X + t * p1_v.X;
            p_out.Y = p1.Y + t * p1_v.Y;
            return 1;
        }

        /// <summary>
        /// Exchanges the start points and direction vectors of the two lines in place. t then
        /// refers to the swapped line, but the crossing point is the same either way.
        /// </summary>
        private static void SwapLineData(ref Point2d p1, ref Point2d p1_v, ref Point2d p2, ref Point2d p2_v)
        {
            double dbltmp = p1.X;
            p1.X = p2.X;
            p2.X = dbltmp;
            dbltmp = p1.Y;
            p1.Y = p2.Y;
            p2.Y = dbltmp;
            dbltmp = p1_v.X;
            p1_v.X = p2_v.X;
            p2_v.X = dbltmp;
            dbltmp = p1_v.Y;
            p1_v.Y = p2_v.Y;
            p2_v.Y = dbltmp;
        }

        private static Point2d Vec2Normalize(Point2d pv)
        {
            Point2d pvReturn;
            // A zero-length vector returns (0,0) instead of dividing by zero, and LineCrossCheck
            // relies on that to detect coinciding points.
            double dist = Math.Sqrt(pv.X * pv.X + pv.Y * pv.Y);
            if (dist == 0.0)
            {
                pvReturn.X = 0.0;
                pvReturn.Y = 0.0; // Set default value.
            }
            else
            {
                pvReturn.X = pv.X / dist;
                pvReturn.Y = pv.Y / dist;
            }

            return pvReturn;
        }

        private static bool CheckParallel(Point2d pv1, Point2d pv2)
        {
            // Vectors count as parallel when their unit forms have equal absolute components and a
            // zero cross product, so (1,0) and (-2,0) qualify. Two zero-length vectors both
            // normalize to (0,0) and also count as parallel.
            Point2d pvReturn1 = Vec2Normalize(pv1);
            Point2d pvReturn2 = Vec2Normalize(pv2);

            if (Math.Abs(pvReturn1.X) != Math.Abs(pvReturn2.X))
            {
                return false;
            }

            // Equal absolute components alone would accept mirrored directions such as (1,1) and
            // (1,-1); the cross-product comparison rejects those.
            if (Math.Abs(pvReturn1.Y) != Math.Abs(pvReturn2.Y) || pvReturn1.X * pvReturn2.Y != pvReturn1.Y * pvReturn2.X)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 직선의 방정식을 구함. ax + by + c = 0 형태.
        /// </summary>
        /// <param name="pt1"> 시작지점 </param>
        /// <param name="pt2"> 끝지점 </param>
        /// <param name="a"> out 방정식의 계수 a </param>
        /// <param name="b"> out 방정식의 계수 b </param>
        /// <param name="c"> out 방정식의 계수 c </param>
        /// <remarks></remarks>
        public static bool LineFx(Point2d pt1, Point2d pt2, out double a, out double b, out double c)
        {
            double xDist;
            double yDist;
            double sqSum;
            double invSqSum;
            const double K_EPSILON = 1E-15;

            // The outputs are zeroed first, so a rejected line leaves a = b = c = 0.
            a = 0;
            b = 0;
            c = 0;
            xDist = pt2.X - pt1.X;
            yDist = pt2.Y - pt1.Y;
            sqSum = Math.Pow(xDist, 2.0) + Math.Pow(yDist, 2.0);
            // Points whose squared distance is under 1e-15, about 3e-8 apart, define no line, so
            // false is returned.
            if (sqSum < K_EPSILON)
            {
                return false;
            }
            else
            {
                // Dividing by the segment length normalizes the coefficients, so a² + b² = 1 and
                // |c| is the distance from the origin to the line. Example: (0,0)–(3,4) has length
                // 5, giving a = -0.8, b = 0.6 and c = 0.
                invSqSum = 1.0 / Math.Sqrt(sqSum);
                a = -yDist * invSqSum;
                b = xDist * invSqSum;
                c = (pt1.X * pt2.Y - pt2.X * pt1.Y) * invSqSum;
                return true;
            }
        }


        // LineTwoPointStruct ptLine : 직선 위의 두개의 점, Point2DStruct ptCircle : 원 중심, radius = 원 반지름
        // out xy1, xy2: 계산된 점
        // 선분과 원의 교차지점을 출력한다.
        public static int CrossLineCircle(Point2d ptLine1, Point2d ptLine2, Point2d ptCircle, double radius, out Point2d xy1, out Point2d xy2)
        {
            double Ax, Bx, Cx, Angle, Width, Length, PA, PB, PC, PD, PE, PF, PG, PH, del, temp, Xa, Ya, Xb, Yb;
            const double K_EPSILON = 1E-15;
            // Returns -1 when the points are too close to define a line or when the circle misses
            // it, and -2 when the direction length is near zero. Returns 1 for a tangent point in
            // xy1 and 2 for two points. The full line through ptLine1 and ptLine2 is intersected;
            // no segment bounds are checked.
            xy1 = default;
            xy2 = default;
            // 직선의 방정식 인수 계산.
            if (!LineFx(ptLine1, ptLine2, out Ax, out Bx, out Cx))
            {
                return -1;
            } // 에러, 두 점의 간격이 너무 적음.

            // (PC, PB) becomes the foot of the perpendicular from the origin, -c·(a, b) scaled by
            // 1/(a²+b²). (temp, del) = (b, -a) is a direction along the line, and Length is its
            // squared length, about 1 after LineFx's normalization.
            PA = 1.0 / (Ax * Ax + Bx * Bx);
            PB = -Cx * PA;
            PC = Ax * PB;
            PB = Bx * PB;
            PA = Math.Sqrt(PA);
            temp = Bx * PA;
            del = -Ax * PA;
            Angle = temp * temp;
            Width = del * del;
            Length = Angle + Width;
            if (Length < K_EPSILON)
            {
                return -2;
            } // 원점에서 직선까지 최단 거리가 0인 경우 (예외상황 - 직선 없음)
              // 크러스티 좌표계로 이동 후 원점까지의 거리
            Ax = ptCircle.X - PC;
            // Ax, set just above, and Bx are reused as the circle centre relative to that foot
            // point. PE becomes the centre's offset across the line and PF its position along it.
            Bx = ptCircle.Y - PB;
            PE = temp * Bx - del * Ax;
            // The discriminant is r² minus the squared distance from the centre to the line, since
            // Length is about 1. Values within ±1e-15 are treated as a tangent.
            PA = radius * radius * Length - PE * PE; // 판별식
            if (PA < -K_EPSILON) // 판별식 음수 : 교점 없음
            {
                return -1;
            }

            PF = temp * Ax + del * Bx;
            if (PA < K_EPSILON) // 판별식 0 : 교점이 1
            {
                // The tangent point is the foot plus the direction scaled by the centre's position
                // along the line.
                PG = PF / Length;
                xy1.X = PC + temp * PG;
                xy1.Y = PB + del * PG;
                return 1;
            }
            else // 판별식 양수 : 교점이 2
            {
                // The two hits sit half a chord, sqrt(PA), before and after the centre's
                // projection onto the line. Example: line (0,0)–(10,0), centre (5,0), radius 2
                // gives foot (0,0), direction (1,0), PE 0, PA 4 and PF 5, so the points (3,0) and
                // (7,0).
                PA = Math.Sqrt(PA);
                PH = 1.0 / Length;
                PD = (PF - PA) * PH; // 좌표 계산
                PE = (PF + PA) * PH; // 좌표 계산
                Xa = PC + temp * PD;
                Ya = PB + del * PD;
                Xb = PC + temp * PE;
                Yb = PB + del * PE;
                // Orders the pair so that xy1 is the hit nearer ptLine1; in the example above,
                // (3,0) comes first.
                if (GetLength(ptLine1.X, ptLine1.Y, 0.0, Xa, Ya, 0.0) < GetLength(ptLine1.X, ptLine1.Y, 0.0, Xb, Yb, 0.0))
                {
                    xy1.X = Xa;
                    xy1.Y = Ya;
                    xy2.X = Xb;
                    xy2.Y = Yb;
                }
                else
                {
                    xy1.X = Xb;
                    xy1.Y = Yb;
                    xy2.X = Xa;
                    xy2.Y = Ya;
                }

                return 2;
            }
        }


        // 점과 선사이의 거리를 계산합니다.
        public static int GetLengthLinePointInt(Point vLPnt1, Point vLPnt2, Point vPnt)
        {
            // Computes the distance in double and converts the result to int with stcc.Int.
            return stcc.Int(GetLengthLinePoint(vLPnt1.X, vLPnt1.Y, vLPnt2.X, vLPnt2.Y, vPnt.X, vPnt.Y));
        }


        // 점과 선사이의 거리를 계산합니다.
        public static int GetLengthLinePointInt(int vLX1, int vLY1, int vLX2, int vLY2, int vPX, int vPY)
        {
            return stcc.Int(GetLengthLinePoint(vLX1, vLY1, vLX2, vLY2, vPX, vPY));
        }

        public static double GetLengthLinePoint(double vLX1, double vLY1, double vLX2, double vLY2, double vPX, double vPY)
        {
            // 라인에 수직을 이루는 지점에서의 거리를 확인합니다. 벡타 
            double ugAngleLinePoint = GetAngleDistanceMin(GetAngle(vLX1, vLY1, vPX, vPY), GetAngle(vLX1, vLY1, vLX2, vLY2));
            // Measures, at each segment end, the angle between the direction to the point and the
            // direction to the other end. GetAngleDistanceMin keeps each angle within 0 to 180.
            double ugAngleLinePoint2 = GetAngleDistanceMin(GetAngle(vLX2, vLY2, vPX, vPY), GetAngle(vLX2, vLY2, vLX1, vLY1));
            // An angle of 90 or more at an end means the point lies beyond that end. The nearest
            // part of the segment is then the endpoint itself, so the straight distance to it is
            // returned.
            if (ugAngleLinePoint >= 90)
            {
                return GetLength(vLX1, vLY1, 0, vPX, vPY, 0);
            }
            else if (ugAngleLinePoint2 >= 90)
            {
                return GetLength(vLX2, vLY2, 0, vPX, vPY, 0);
            }

            // Otherwise the foot of the perpendicular falls inside the segment, and the distance
            // is the hypotenuse from the first end times the sine of its angle. Example: segment
            // (0,0)–(10,0) and point (5,3) give an angle of about 30.96° and a hypotenuse of √34 ≈
            // 5.83, for a result of 3.
            double vPts0 = GetLength(vLX1, vLY1, 0, vPX, vPY, 0);
            // 점에서 라인까지의 최단거리를 워크플랜에 적용
            double ugMovePointX, ugMovePointY;
            // Only the Y output, sine times distance, is used; the angle here is below 90, so the
            // result is never negative.
            GetMovePoint(ugAngleLinePoint, vPts0, out ugMovePointX, out ugMovePointY);
            return ugMovePointY;
        }

        // 윈도우 드로잉 System.Drawing.Point(Int)를 리턴합니다.
        public static Point ccPoint(PointF pntF)
        {
            return new Point(stcc.Int(pntF.X), stcc.Int(pntF.Y));
        }
        public static PointF ccPointF(Point pnt)
        {
            return new PointF(stcc.Float(pnt.X), stcc.Float(pnt.Y));
        }

        public static Point2d ccPoint2d(Point pnt)
        {
            // Integer coordinates pass through stcc.Float before widening to Point2d's doubles.
            return new Point2d(stcc.Float(pnt.X), stcc.Float(pnt.Y));
        }

        public static Point2d ccPoint2d(PointF pnt)
        {
            return new Point2d(pnt.X, pnt.Y);
        }

        // 두 3차원 포인트간거리
        public static double GetLength(double vX1, double vY1, double vZ1, double vX2, double vY2, double vZ2)
        {
            // Gives the Euclidean distance in 3D; the inner square root is squared again, so the
            // result equals sqrt(dx²+dy²+dz²). The 2D overloads pass 0 for both Z values.
            return Math.Sqrt(Math.Pow(Math.Sqrt(Math.Pow(vX2 - vX1, 2.0) + Math.Pow(vY2 - vY1, 2.0)), 2.0) + Math.Pow(vZ2 - vZ1, 2.0));
        }

        // 두 포인트간거리
        public static int GetLengthInt(int vX1, int vY1, int vZ1, int vX2, int vY2, int vZ2)
        {
            return stcc.Int(GetLength(stcc.Double(vX1), stcc.Double(vY1), stcc.Double(vZ1), stcc.Double(vX2), stcc.Double(vY2), stcc.Double(vZ2)));
        }

        public static int GetLengthInt(Point vPoint1, Point vPoint2)
        {
            return stcc.Int(GetLength(stcc.Double(vPoint1.X), stcc.Double(vPoint1.Y), 0, stcc.Double(vPoint2.X), stcc.Double(vPoint2.Y), 0));
        }

        public static double GetLength(Point vPoint1, Point vPoint2)
        {
            return GetLength(vPoint1.X, vPoint1.Y, 0, vPoint2.X, vPoint2.Y, 0);
        }

        public static double GetLength(Point3d vPoint1, Point3d vPoint2)
        {
            return GetLength(vPoint1.X, vPoint1.Y, vPoint1.Z, vPoint2.X, vPoint2.Y, vPoint2.Z);
        }

        public static double GetLength(Point2d vPoint1, Point2d vPoint2)
        {
            return GetLength(vPoint1.X, vPoint1.Y, 0, vPoint2.X, vPoint2.Y, 0);
        }

        public static void CreateMetafile(Graphics vG, Point3d vPointMin, Point3d vPointMax, ref Metafile rMetafile, ref MemoryStream rMemoryStream, ref TransFormer rTrans)
        {
            // The metafile and stream passed by ref are disposed and replaced, so the old objects
            // must not be used after this call. The caller owns the new metafile, stream and
            // transformer.
            if (rMetafile is not null)
            {
                rMetafile.Dispose();
            }

            if (rMemoryStream is not null)
            {
                rMemoryStream.Dispose();
            }

            rMemoryStream = new MemoryStream();
            // The reference HDC from vG is needed only while the metafile is constructed and is
            // released immediately afterwards, before vG is used again.
            var vGHD = vG.GetHdc();

            // X축쪽의 길이를 기준으로 메타파일크기를 구한다
            float vMetaWidth = stDll.MetafileWidth;
            // The height comes from the configured width and the X and Y extents of
            // vPointMin–vPointMax, combined through stcc.Dev, so the drawing area keeps the shape
            // of the model bounds.
            float vMetaHeight = stcc.Float(stcc.Dev((double)vMetaWidth, vPointMax.X - vPointMin.X) * (vPointMax.Y - vPointMin.Y));
            var vMetaRectF = new RectangleF(0.0f, 0.0f, vMetaWidth, vMetaHeight); // 소수점이 붙어서 선이 흩어지는걸 방지

            // 메타파일 생성
            rMetafile = new Metafile(rMemoryStream, vGHD, EmfType.EmfPlusDual);
            vG.ReleaseHdc(vGHD);

            // 변환계수 설정
            rTrans = new TransFormer();
            // The transformer maps the model box vPointMin–vPointMax onto the rectangle from (0,0)
            // to (width, height). That rectangle is used only here and for the corner marks, not
            // by the Metafile constructor.
            rTrans.SetFromRect(vPointMin, vPointMax, new PointF(vMetaRectF.X, vMetaRectF.Y), new PointF(vMetaRectF.Right, vMetaRectF.Bottom));

            // 영역체크를위한 사각형최외각 그림넣기
            var vRect = Graphics.FromImage(rMetafile);
            // Four 2×2 black squares at the corners make the recorded drawing span the whole width
            // × height area. The Graphics is disposed at the end so its records are complete
            // before the metafile is used.
            vRect.FillRectangle(Brushes.Black, 0.0f, 0.0f, 2.0f, 2.0f);
            vRect.FillRectangle(Brushes.Black, vMetaWidth - 2.0f, 0.0f, 2.0f, 2.0f);
            vRect.FillRectangle(Brushes.Black, vMetaWidth - 2.0f, vMetaHeight - 2.0f, 2.0f, 2.0f);
            vRect.FillRectangle(Brushes.Black, 0.0f, vMetaHeight - 2.0f, 2.0f, 2.0f);
            vRect.Dispose();
        }

        // HSB까지는 같으나 맨 나중에 나온 Color 환원
        public static Color GetColorFromHSB(double v_hue, double v_sat, double v_bri)
        {
            // Convert To Byte
            HSBtoRGB(v_hue, v_sat, v_bri, out double o_r, out double o_g, out double o_b);
            // Alpha is fixed at 255, and the 0–255 doubles from HSBtoRGB are converted with
            // stcc.Int.
            return Color.FromArgb(255, stcc.Int(o_r), stcc.Int(o_g), stcc.Int(o_b));
        }

        public static void HSBtoRGB(double v_hue, double v_sat, double v_bri, out double o_r, out double o_g, out double o_b)
        {
            double i;
            double f;
            double p;
            double q;
            double t;

            // Hue arrives in degrees and is scaled to turns; saturation and brightness are
            // expected on 0 to 1.
            double hue = v_hue / 360;
            double sat = v_sat;
            double bri = v_bri;
            // Wraps a hue at or above one full turn by subtracting whole turns. v_hue must be
            // finite, because subtracting 1 leaves infinity unchanged and the loop would not end.
            while (hue >= 1.0)
                hue -= 1.0;

            // Saturation and brightness are clamped to 0–1 here and below, so out-of-range offsets
            // from AdjColorHsb saturate instead of producing channels beyond 0–255.
            if (sat > 1)
            {
                sat = 1;
            }

            if (bri > 1)
            {
                bri = 1;
            }

            // A negative hue is wrapped by subtracting its floor: -0.25 minus -1 gives 0.75, so
            // -90° becomes 270°.
            if (hue < 0)
            {
                hue -= System.Math.Floor(hue);
            }

            if (sat < 0)
            {
                sat = 0;
            }

            if (bri < 0)
            {
                bri = 0;
            }

            double o_rx = 0, o_gx, o_bx;
            o_gx = 0;
            o_bx = 0;
            // Zero saturation is a gray, with all three channels equal to brightness × 255.
            if (sat == 0)
            {
                o_r = o_g = o_b = bri * 255;
                return;
            }

            // Hue × 6 selects one of six 60° sectors, and f is the position inside that sector. p,
            // q and t are the channel levels for the sector's low, falling and rising components.
            i = (hue - System.Math.Floor(hue)) * 6;
            f = i - System.Math.Floor(i);
            p = bri * (1 - sat);
            q = bri * (1 - sat * f);
            t = bri * (1 - sat * (1 - f));
            // Example: hue 90°, saturation 1 and brightness 1 give i = 1.5, f = 0.5, p = 0, q =
            // 0.5 and t = 0.5, so case 1 yields (127.5, 255, 0).
            switch ((int)i)
            {
                case 0:
                    {
                        o_rx = bri;
                        o_gx = t;
                        o_bx = p;
                        break;
                    }

                case 1:
                    {
                        o_rx = q;
                        o_gx = bri;
                        o_bx = p;
                        break;
                    }

                case 2:
                    {
                        o_rx = p;
                        o_gx = bri;
                        o_bx = t;
                        break;
                    }

                case 3:
                    {
                        o_rx = p;
                        o_gx = q;
                        o_bx = bri;
                        break;
                    }

                case 4:
                    {
                        o_rx = t;
                        o_gx = p;
                        o_bx = bri;
                        break;
                    }

                case 5:
                    {
                        o_rx = bri;
                        o_gx = p;
                        o_bx = q;
                        break;
                    }
            }

            // The outputs are unrounded doubles on 0 to 255; each caller chooses how to convert
            // them.
            o_r = o_rx * 255;
            o_g = o_gx * 255;
            o_b = o_bx * 255;
        }

        public static void RGBtoHSB(double v_r, double v_g, double v_b, out double o_hue, out double o_sat, out double o_bri)
        {
            double max;
            double min;
            double saturation, lightness;
            double delta;

            // The channels are scaled from 0–255 to 0–1 and clamped, so inputs outside 0–255 act
            // as the nearest bound.
            double R = v_r / 255;
            double G = v_g / 255;
            double B = v_b / 255;
            if (R > 1)
            {
                R = 1;
            }

            if (G > 1)
            {
                G = 1;
            }

            if (B > 1)
            {
                B = 1;
            }

            if (R < 0)
            {
                R = 0;
            }

            if (G < 0)
            {
                G = 0;
            }

            if (B < 0)
            {
                B = 0;
            }

            max = R > G ? R : G;
            if (B > max)
                max = B;
            min = R < G ? R : G;
            if (B < min)
                min = B;
            // Brightness is the largest channel and saturation is the spread relative to it.
            // Black, where max is 0, gets saturation 0 to avoid dividing by zero.
            delta = max - min;
            lightness = max;
            if (max != 0)
                saturation = delta / max;
            else
                saturation = 0;
            double hue_loc;
            // Grays have no defined hue and report 0.
            if (saturation == 0)
                hue_loc = 0;
            else
            {
                // Rd, Gd and Bd measure how far each channel falls below the maximum. The dominant
                // channel picks a base of 0, 2 or 4 sectors, and the other two shift it within ±1
                // sector.
                double Rd = ((max - R) / delta);
                double Gd = ((max - G) / delta);
                double Bd = ((max - B) / delta);
                if (R == max)
                    hue_loc = Bd - Gd;
                else if (G == max)
                    hue_loc = 2 + Rd - Bd;
                else
                    hue_loc = 4 + Gd - Rd;
                // Converts sectors into a fraction of a turn, wrapping a negative result by one
                // turn. Example: (255, 128, 0) gives Gd ≈ 0.498 and Bd = 1, so hue_loc ≈ 0.502/6 ≈
                // 0.0837, about 30.1°.
                hue_loc /= 6;
                if (hue_loc < 0)
                    hue_loc += 1;
            }
            o_hue = hue_loc * 360;
            o_sat = saturation;
            o_bri = lightness;
        }

        public static Color AdjColorHsb(Color v_Col, float v_AdjHue, float v_AdjSaturation, float v_AdjBrightness)
        {
            double h = 0;
            double s = 0;
            double b = 0;
            double r = v_Col.R;
            double g = v_Col.G;
            double bb = v_Col.B;
            // Round-trips through HSB so the offsets act in HSB space: a hue offset wraps around
            // the circle, while saturation and brightness offsets are clamped to 0–1 by HSBtoRGB.
            RGBtoHSB(r, g, bb, out h, out s, out b);
            h += v_AdjHue;
            s += v_AdjSaturation;
            b += v_AdjBrightness;
            HSBtoRGB(h, s, b, out r, out g, out bb);
            // Math.Round uses its default midpoint-to-even rule, so 127.5 becomes 128. The
            // returned color is opaque; v_Col's alpha is not carried over.
            int R = (int)System.Math.Round(r);
            int G = (int)System.Math.Round(g);
            int B = (int)System.Math.Round(bb);
            return Color.FromArgb(R, G, B);
        }

        public static Color GetShuffleColor(int vIndex)
        {
            // Uses full saturation and brightness.
            return GetShuffleColor(vIndex, 1.0, 1.0); // Shuffle면 최대한 밝혀서 출력
        }

        public static Color GetShuffleColor(int vIndex, double v_AdjSaturation, double v_AdjBrightness)
        {
            // sub picks one of six 60° hue sectors. cycle, taken from how many groups of six
            // precede vIndex and wrapped at 16, picks an extra offset inside that sector.
            var cycle = stcc.ModInt(stcc.DevInt(vIndex, 6), 16);
            var sub = stcc.ModInt(vIndex, 6);
            double h = 60.0 * sub;
            // The offsets halve the sector first, then fill the quarters, eighths and sixteenths
            // in turn: 30°, then 15° and 45°, then the odd eighths from 7.5°, then the odd
            // sixteenths from 3.75°. Each new group of six hues therefore lands between hues
            // already used; cycle 0 adds nothing.
            switch (cycle)
            {
                case 1:
                    {
                        h += stcc.Dev(60, 2);
                        break;
                    }

                case 2:
                    {
                        h += stcc.Dev(60, 4);
                        break;
                    }

                case 3:
                    {
                        h += stcc.Dev(60, 4) * 3.0;
                        break;
                    }

                case 4:
                    {
                        h += stcc.Dev(60, 8);
                        break;
                    }

                case 5:
                    {
                        h += stcc.Dev(60, 8) * 3.0;
                        break;
                    }

                case 6:
                    {
                        h += stcc.Dev(60, 8) * 5.0;
                        break;
                    }

                case 7:
                    {
                        h += stcc.Dev(60, 8) * 7.0;
                        break;
                    }

                case 8:
                    {
                        h += stcc.Dev(60, 16);
                        break;
                    }

                case 9:
                    {
                        h += stcc.Dev(60, 16) * 3.0;
                        break;
                    }

                case 10:
                    {
                        h += stcc.Dev(60, 16) * 5.0;
                        break;
                    }

                case 11:
                    {
                        h += stcc.Dev(60, 16) * 7.0;
                        break;
                    }

                case 12:
                    {
                        h += stcc.Dev(60, 16) * 9.0;
                        break;
                    }

                case 13:
                    {
                        h += stcc.Dev(60, 16) * 11.0;
                        break;
                    }

                case 14:
                    {
                        h += stcc.Dev(60, 16) * 13.0;
                        break;
                    }

                case 15:
                    {
                        h += stcc.Dev(60, 16) * 15.0;
                        break;
                    }
            }

            return GetColorFromHSB(h, v_AdjSaturation, v_AdjBrightness);
        }

        public Color GetFemapColor(int vPalIndex)
        {
            Color pResult = Color.Black;
            // Indices 0 to 124 form a 5×5×5 RGB cube on these steps, with red varying fastest.
            // Indices 125 to 149 are 25 grays from 10 to 250, and any other index stays black.
            // This is the class's only instance method.
            var ColStep = new int[] { 0, 65, 128, 192, 255 };
            int index = -1;
            int vRed = 0;
            int vGreen = 0;
            int vBlue = 0;
            for (int bi = 0; bi <= 4; bi++)
            {
                for (int gi = 0; gi <= 4; gi++)
                {
                    for (int ri = 0; ri <= 4; ri++)
                    {
                        // Example: index 7 is bi 0, gi 1, ri 2, which gives (128, 65, 0).
                        index += 1;
                        vRed = ColStep[ri];
                        vGreen = ColStep[gi];
                        vBlue = ColStep[bi];
                        if (index == vPalIndex)
                        {
                            pResult = Color.FromArgb(vRed, vGreen, vBlue);
                            // break leaves only the innermost loop. The outer loops keep counting,
                            // but index is already past vPalIndex, so pResult is not overwritten.
                            break;
                        }
                    }
                }
            }

            // The gray entries continue the same index: 125 gives (10, 10, 10) and 149 gives (250,
            // 250, 250).
            for (int wi = 1; wi <= 25; wi++)
            {
                index += 1;
                vRed = 10 * wi;
                vGreen = 10 * wi;
                vBlue = 10 * wi;
                if (index == vPalIndex)
                {
                    pResult = Color.FromArgb(vRed, vGreen, vBlue);
                    break;
                }
            }

            return pResult;
        }

        public static Point2d[] Change3dTo2d(Point3d[] vPnts)
        {
            // Drops Z while keeping the array's length and order.
            var vPnt2 = new Point2d[vPnts.Length];
            for (int i = 0; i < vPnts.Length; i++)
            {
                vPnt2[i].X = vPnts[i].X;
                vPnt2[i].Y = vPnts[i].Y;
            }

            return vPnt2;
        }


        public static Point GetCenterPoint(Point[] vPnt)
        {
            var vCTpnt = new Point(0, 0);
            // Averages the vertices rather than computing the area centroid; the sums are ints,
            // and the division goes through stcc.DevInt.
            for (int i = 0; i < vPnt.Length; i++)
            {
                vCTpnt.X += vPnt[i].X;
                vCTpnt.Y += vPnt[i].Y;
            }

            vCTpnt.X = stcc.DevInt(vCTpnt.X, vPnt.Length);
            vCTpnt.Y = stcc.DevInt(vCTpnt.Y, vPnt.Length);
            return vCTpnt;
        }

        public static Point GetCenterPoint(PointF[] vPnt)
        {
            var vCTpnt = new Point(0, 0);
            for (int i = 0; i < vPnt.Length; i++)
            {
                // The int cast truncates each float coordinate toward zero before summing, so 1.9
                // counts as 1.
                vCTpnt.X += (int)vPnt[i].X;
                vCTpnt.Y += (int)vPnt[i].Y;
            }

            vCTpnt.X = stcc.DevInt(vCTpnt.X, vPnt.Length);
            vCTpnt.Y = stcc.DevInt(vCTpnt.Y, vPnt.Length);
            return vCTpnt;
        }

        public static PointF GetCenterPointF(PointF[] vPnt)
        {
            var vCTpnt = new PointF(0.0f, 0.0f);
            for (int i = 0; i < vPnt.Length; i++)
            {
                // Keeps float precision throughout, unlike the overload that returns Point.
                vCTpnt.X += vPnt[i].X;
                vCTpnt.Y += vPnt[i].Y;
            }

            vCTpnt.X = stcc.DevFloat(vCTpnt.X, vPnt.Length);
            vCTpnt.Y = stcc.DevFloat(vCTpnt.Y, vPnt.Length);
            return vCTpnt;
        }

        // 좌표고정된 Global좌표를 리턴합니다
        public static Point3d ccGlobalPoint(Point vViewPoint, TransFormer vTrans)
        {
            // An unset transformer yields the zero point instead of a conversion.
            if (!vTrans.IsSetValue())
            {
                return new Point3d();
            }

            Point3d vResult;
            // Offsets the view point from the global origin's position on the view, scaled by
            // Scale, with Y flipped so global Y grows upward. Example: origin on view (100,200),
            // Scale 0.5 and view point (140,160) give (20, 20).
            vResult.X = ((double)vViewPoint.X - (double)vTrans.GlobalOriginOnView.X) * vTrans.Scale;
            vResult.Y = ((double)vTrans.GlobalOriginOnView.Y - (double)vViewPoint.Y) * vTrans.Scale;
            vResult.Z = 0.0;
            return vResult;
        }

        // 좌표고정된 Global좌표를 리턴합니다
        public static Point3d ccGlobalPoint(PointF vViewPoint, TransFormer vTrans)
        {
            if (!vTrans.IsSetValue())
            {
                return new Point3d();
            }

            Point3d vResult;
            vResult.X = ((double)vViewPoint.X - (double)vTrans.GlobalOriginOnView.X) * vTrans.Scale;
            vResult.Y = ((double)vTrans.GlobalOriginOnView.Y - (double)vViewPoint.Y) * vTrans.Scale;
            vResult.Z = 0.0;
            return vResult;
        }

        // 좌표고정된 ViewPoint좌표를 리턴합니다.
        public static Point ccViewPoint(Point3d vGlobalPoint, TransFormer vTrans)
        {
            if (!vTrans.IsSetValue())
            {
                return new Point();
            }

            // Inverse of ccGlobalPoint: the global values are divided by Scale through stcc.Dev
            // and added to the origin, with Y flipped back. With the example above, (20,20)
            // returns (140,160).
            return new Point() { X = stcc.Int(stcc.Dev(vGlobalPoint.X, vTrans.Scale) + vTrans.GlobalOriginOnView.X), Y = stcc.Int(vTrans.GlobalOriginOnView.Y - stcc.Dev(vGlobalPoint.Y, vTrans.Scale)) };
        }

        // 좌표고정된 ViewPoint좌표를 리턴합니다.
        public static PointF ccViewPointF(Point3d vGlobalPoint, TransFormer vTrans)
        {
            if (!vTrans.IsSetValue())
            {
                // new Point() converts implicitly to PointF (0,0).
                return new Point();
            }

            return new PointF() { X = stcc.Float(stcc.Dev(vGlobalPoint.X, vTrans.Scale) + vTrans.GlobalOriginOnView.X), Y = stcc.Float(vTrans.GlobalOriginOnView.Y - stcc.Dev(vGlobalPoint.Y, vTrans.Scale)) };
        }


        #region " GetMinPoint "

        public static Point3d GetMinPoint3d(Point3d vPoint1, Point3d vPoint2)
        {
            // Picks each axis independently, so the result can mix coordinates from both inputs:
            // (1,5,0) and (3,2,0) give (1,2,0).
            Point3d vResult = default;
            if (vPoint1.X <= vPoint2.X)
            {
                vResult.X = vPoint1.X;
            }
            else
            {
                vResult.X = vPoint2.X;
            }

            if (vPoint1.Y <= vPoint2.Y)
            {
                vResult.Y = vPoint1.Y;
            }
            else
            {
                vResult.Y = vPoint2.Y;
            }

            if (vPoint1.Z <= vPoint2.Z)
            {
                vResult.Z = vPoint1.Z;
            }
            else
            {
                vResult.Z = vPoint2.Z;
            }

            return vResult;
        }

        public static Point3d GetMaxPoint3d(Point3d vPoint1, Point3d vPoint2)
        {
            // Per-axis maximum; the same inputs give (3,5,0).
            Point3d vResult = default;
            if (vPoint1.X <= vPoint2.X)
            {
                vResult.X = vPoint2.X;
            }
            else
            {
                vResult.X = vPoint1.X;
            }

            if (vPoint1.Y <= vPoint2.Y)
            {
                vResult.Y = vPoint2.Y;
            }
            else
            {
                vResult.Y = vPoint1.Y;
            }

            if (vPoint1.Z <= vPoint2.Z)
            {
                vResult.Z = vPoint2.Z;
            }
            else
            {
                vResult.Z = vPoint1.Z;
            }

            return vResult;
        }

        public static PointF GetMinPointF(PointF vPoint1, PointF vPoint2)
        {
            PointF vResult = default;
            if (vPoint1.X <= vPoint2.X)
            {
                vResult.X = vPoint1.X;
            }
            else
            {
                vResult.X = vPoint2.X;
            }

            if (vPoint1.Y <= vPoint2.Y)
            {
                vResult.Y = vPoint1.Y;
            }
            else
            {
                vResult.Y = vPoint2.Y;
            }

            return vResult;
        }

        public static PointF GetMaxPointF(PointF vPoint1, PointF vPoint2)
        {
            PointF vResult = default;
            if (vPoint1.X <= vPoint2.X)
            {
                vResult.X = vPoint2.X;
            }
            else
            {
                vResult.X = vPoint1.X;
            }

            if (vPoint1.Y <= vPoint2.Y)
            {
                vResult.Y = vPoint2.Y;
            }
            else
            {
                vResult.Y = vPoint1.Y;
            }

            return vResult;
        }

        public static Point GetMinPoint(Point vPoint1, Point vPoint2)
        {
            Point vResult = default;
            if (vPoint1.X <= vPoint2.X)
            {
                vResult.X = vPoint1.X;
            }
            else
            {
                vResult.X = vPoint2.X;
            }

            if (vPoint1.Y <= vPoint2.Y)
            {
                vResult.Y = vPoint1.Y;
            }
            else
            {
                vResult.Y = vPoint2.Y;
            }

            return vResult;
        }

        public static Point GetMaxPoint(Point vPoint1, Point vPoint2)
        {
            Point vResult = default;
            if (vPoint1.X <= vPoint2.X)
            {
                vResult.X = vPoint2.X;
            }
            else
            {
                vResult.X = vPoint1.X;
            }

            if (vPoint1.Y <= vPoint2.Y)
            {
                vResult.Y = vPoint2.Y;
            }
            else
            {
                vResult.Y = vPoint1.Y;
            }

            return vResult;
        }

        public static Rectangle GetRect(Point vPnt1, Point vPnt2)
        {
            // Normalizes two opposite corners given in any order: (3,5) and (1,2) give a rectangle
            // at (1,2) with width 2 and height 3.
            var vMin = GetMinPoint(vPnt1, vPnt2);
            var vMax = GetMaxPoint(vPnt1, vPnt2);
            return Rectangle.FromLTRB(vMin.X, vMin.Y, vMax.X, vMax.Y);
        }

        #endregion

        #region " GetCenterPoint "

        public static Point3d GetCenterPoint3d(Point3d vPoint1, Point3d vPoint2)
        {
            // Computes the midpoint as minimum plus half the extent on each axis, so the argument
            // order does not matter.
            var vMaxP = GetMaxPoint3d(vPoint1, vPoint2);
            var vMinP = GetMinPoint3d(vPoint1, vPoint2);
            return new Point3d() { X = vMinP.X + stcc.Dev(vMaxP.X - vMinP.X, 2.0d), Y = vMinP.Y + stcc.Dev(vMaxP.Y - vMinP.Y, 2.0d), Z = vMinP.Z + stcc.Dev(vMaxP.Z - vMinP.Z, 2.0d) };
        }

        public static PointF GetCenterPointF(PointF vPoint1, PointF vPoint2)
        {
            // Applies the same midpoint rule to PointF, dividing through stcc.DevFloat.
            var vMaxP = GetMaxPointF(vPoint1, vPoint2);
            var vMinP = GetMinPointF(vPoint1, vPoint2);
            return new PointF() { X = vMinP.X + stcc.DevFloat(vMaxP.X - vMinP.X, 2.0f), Y = vMinP.Y + stcc.DevFloat(vMaxP.Y - vMinP.Y, 2.0f) };
        }

        #endregion



    }
}
