/*
 * Moves a requested point away from nearby wall lines so a half body width fits around it, working
 * on a 141×141 pixel bitmap centred on the point. AdjustPoint paints every line twice, first as a
 * wide clearance band and then as the thin obstacle. If the centre pixel stays white, the point is
 * returned unchanged. Otherwise it flood-fills each white area with its own gray and takes each
 * area's pixel nearest the centre. It keeps those reachable without crossing a wall, then drops
 * the farther of any two that cannot see each other. Surviving pixels are mapped back to
 * coordinates.
 */
using SimulexNet;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace RouteAnalysisDB.Calculation
{
    public static class Adjustment
    {
        private static readonly int BODY_WIDTH_HALF = 35; // 35cm, half of a person body
        /// <summary>
        /// With the ×100 scale in PointToBitmapPixel, one pixel is 0.01 coordinate units. So 4 × 35
        /// + 1 = 141 pixels gives 70 pixels, two half body widths, on each side of a single centre
        /// pixel.
        /// </summary>
        private static readonly int BITMAP_SIZE = (BODY_WIDTH_HALF * 4) + 1; // Square bitmap
        /// <summary>
        /// 141 / 2 = 70 in integer division: the index of the centre pixel, which stands for the
        /// requested point itself.
        /// </summary>
        private static readonly int BITMAP_SIZE_HALF = (BITMAP_SIZE / 2);
        private static readonly float OBSTACLE_WIDTH = 3; // 3cm
        /// <summary>
        /// A pen this wide covers 35 pixels on each side of a line's centre pixel, so every pixel
        /// it paints lies within half a body width of an obstacle.
        /// </summary>
        private static readonly float OBSTACLE_EXTENDED_AREA_WIDTH = (BODY_WIDTH_HALF * 2) + 1; // 71cm

        /// <summary>
        /// Pixels are classified only by exact color equality against these values, and the region
        /// grays must differ from them. The three point-marker colors appear only in the saved test
        /// bitmap.
        /// </summary>
        private static readonly Color OBSTACLE_COLOR = Color.FromArgb(173, 216, 230); // Very Light Blue
        private static readonly Color OBSTACLE_EXTENDED_AREA_COLOR = Color.FromArgb(0, 0, 255); // Blue
        private static readonly Color ORIGINAL_POINT_COLOR = Color.FromArgb(0, 128, 0); // Dark Green
        private static readonly Color VALID_ADJUSTED_POINT_COLOR = Color.FromArgb(255, 255, 0); // Yellow
        private static readonly Color REJECTED_ADJUSTED_POINT_COLOR = Color.FromArgb(255, 0, 0); // Red
        private static readonly Color BACKGROUND_COLOR = Color.FromArgb(255, 255, 255); // White

        /// <summary>
        /// Returns a one-item list holding requestedPoint when no clearance band reaches it.
        /// Otherwise it returns zero or more candidates with Z set to 0, at most one per free area
        /// that passes both checks. isExit only picks the test bitmap's file name.
        /// </summary>
        public static List<FPOINT3D> AdjustPoint(FPOINT3D requestedPoint, List<LINE> lines, bool isExit)
        {
            // Nearest pixels of accepted areas, kept as pixels until the pairwise line-of-sight
            // pass has run.
            var validRegions = new List<Point>();
            var adjustedPoints = new List<FPOINT3D>();
            var rejectedPoints = new List<FPOINT3D>(); // Adjusted points which are not part of any valid region

            using (Bitmap bmp = new Bitmap(BITMAP_SIZE, BITMAP_SIZE))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(BACKGROUND_COLOR);

                    // The band is painted first so the thin obstacle stroke drawn next lies on top
                    // of it. In the other order the blue band would cover the obstacle pixels that
                    // NoObstaclesBetweenPoints looks for.
                    using (var penObstacleExtendedArea = new Pen(OBSTACLE_EXTENDED_AREA_COLOR, OBSTACLE_EXTENDED_AREA_WIDTH))
                    {
                        // Round caps on both ends extend the band 35 pixels past each endpoint,
                        // giving clearance around line ends too.
                        penObstacleExtendedArea.StartCap = LineCap.Round;
                        penObstacleExtendedArea.EndCap = LineCap.Round; // Extend lines to include round end cap
                        lines.ForEach(line =>
                        {
                            // Endpoints far outside the 141-pixel area still give correct partial
                            // strokes, since GDI+ clips drawing to the bitmap.
                            var line1 = PointToBitmapPixel(line.x1, line.y1, requestedPoint);
                            var line2 = PointToBitmapPixel(line.x2, line.y2, requestedPoint);
                            g.DrawLine(penObstacleExtendedArea, line1, line2);
                        });

                        using (var penObstacle = new Pen(OBSTACLE_COLOR, OBSTACLE_WIDTH))
                        {
                            penObstacle.EndCap = LineCap.Round; // Extend lines to include round end cap
                            lines.ForEach(line =>
                            {
                                var line1 = PointToBitmapPixel(line.x1, line.y1, requestedPoint);
                                var line2 = PointToBitmapPixel(line.x2, line.y2, requestedPoint);
                                g.DrawLine(penObstacle, line1, line2);
                            });
                        }

                    }
                }

                // A white centre means no band reaches the requested point, so the else branch
                // keeps it as is. Example: a wall 0.5 units away sits 50 pixels off, beyond the
                // band's 35-pixel reach.
                if (bmp.GetPixel(BITMAP_SIZE_HALF, BITMAP_SIZE_HALF) != BACKGROUND_COLOR)
                {
                    int regionIndex = 0;
                    // Labels each 4-connected white area. Every white pixel still found after
                    // earlier fills starts a new area, which FillBitmap repaints to gray number
                    // regionIndex so it is not counted again.
                    for (int x = 0; x < BITMAP_SIZE; x++)
                    {
                        for (int y = 0; y < BITMAP_SIZE; y++)
                        {
                            if (bmp.GetPixel(x, y) == BACKGROUND_COLOR)
                            {
                                FillBitmap(bmp, x, y, BACKGROUND_COLOR, RegionIndexToGrayscale(regionIndex));
                                regionIndex++;
                            }
                        }
                    }

                    if (regionIndex > 0)
                    {
                        // For each area a full scan finds the pixel with the smallest squared
                        // distance to the centre. The test is strict, so on a tie the first one
                        // scanned (lowest x, then lowest y) is kept.
                        for (int regionIndexToProcess = 0; regionIndexToProcess < regionIndex; regionIndexToProcess++)
                        {
                            int shortestSquaredDistanceX = int.MaxValue;
                            int shortestSquaredDistanceY = int.MaxValue;
                            int shortestSquaredDistance = int.MaxValue;

                            var regionColorToProcess = RegionIndexToGrayscale(regionIndexToProcess);
                            for (int x = 0; x < BITMAP_SIZE; x++)
                            {
                                for (int y = 0; y < BITMAP_SIZE; y++)
                                {
                                    if (bmp.GetPixel(x, y) == regionColorToProcess)
                                    {
                                        int shortestSquaredDistanceCurrent = Sqr(x - BITMAP_SIZE_HALF) + Sqr(y - BITMAP_SIZE_HALF);
                                        if (shortestSquaredDistanceCurrent < shortestSquaredDistance)
                                        {
                                            shortestSquaredDistanceX = x;
                                            shortestSquaredDistanceY = y;
                                            shortestSquaredDistance = shortestSquaredDistanceCurrent;
                                        }
                                    }
                                }
                            }

                            // Walks from the candidate toward the centre while ignoring the band,
                            // because the centre itself lies inside it. The walk fails only where
                            // it leaves a thin obstacle pixel, so areas behind a wall go to
                            // rejectedPoints.
                            bool isReachableFromRequestedPoint = NoObstaclesBetweenPoints(bmp, BITMAP_SIZE_HALF, BITMAP_SIZE_HALF, shortestSquaredDistanceX, shortestSquaredDistanceY, false);
                            if (isReachableFromRequestedPoint)
                            {
                                validRegions.Add(new Point(shortestSquaredDistanceX, shortestSquaredDistanceY));
                            }
                            else
                            {
                                rejectedPoints.Add(BitmapPixelToPoint(shortestSquaredDistanceX, shortestSquaredDistanceY, requestedPoint));
                            }
                        }
                    }
                }
                else
                {
                    adjustedPoints.Add(requestedPoint);
                }

                // Repeats the pairwise scan until no pair blocks. When two candidates lack a
                // straight path clear of band and walls, the one farther from the centre is
                // rejected and the scan restarts, since removal shifts indices. Ties remove j.
                // Example: squared distances 400 and 900 on opposite sides of a wall keep only the
                // 400 one.
                bool removeOneMore = true;
                while (removeOneMore)
                {
                    removeOneMore = false;
                    for (int i = 0; i < validRegions.Count; i++)
                    {
                        Point iPixel = validRegions[i];
                        for (int j = i + 1; j < validRegions.Count; j++)
                        {
                            Point jPixel = validRegions[j];
                            bool hasLineOfSightBetweenPoints = NoObstaclesBetweenPoints(bmp, iPixel.X, iPixel.Y, jPixel.X, jPixel.Y, true);
                            if (!hasLineOfSightBetweenPoints)
                            {
                                // Move the point farther from center of bitmap (original point) to rejected points and remove it from valid regions
                                int shortestSquaredDistanceValidRegion_i = Sqr(iPixel.X - BITMAP_SIZE_HALF) + Sqr(iPixel.Y - BITMAP_SIZE_HALF);
                                int shortestSquaredDistanceValidRegion_j = Sqr(jPixel.X - BITMAP_SIZE_HALF) + Sqr(jPixel.Y - BITMAP_SIZE_HALF);
                                int indexToRemove = shortestSquaredDistanceValidRegion_i > shortestSquaredDistanceValidRegion_j ? i : j;
                                rejectedPoints.Add(BitmapPixelToPoint(validRegions[indexToRemove].X, validRegions[indexToRemove].Y, requestedPoint));
                                validRegions.RemoveAt(indexToRemove);
                                removeOneMore = true;
                                break;
                            }
                        }

                        if (removeOneMore)
                            break;
                    }
                }

                // When the centre was clear, validRegions is empty here and adjustedPoints already
                // holds requestedPoint.
                foreach (Point validPixel in validRegions)
                {
                    adjustedPoints.Add(BitmapPixelToPoint(validPixel.X, validPixel.Y, requestedPoint));
                }

                // Markers are drawn after every check, so they cannot change any pixel test.
                // PointToBitmapPixel maps each point back to the pixel it came from.
                if (Settings.SaveTestBitmaps)
                {
                    // Mark adjusted points and save bitmap
                    bmp.SetPixel(BITMAP_SIZE_HALF, BITMAP_SIZE_HALF, ORIGINAL_POINT_COLOR);
                    adjustedPoints.ForEach(adjustedPoint =>
                    {
                        var adjustedPixel = PointToBitmapPixel(adjustedPoint.X, adjustedPoint.Y, requestedPoint);
                        bmp.SetPixel(adjustedPixel.X, adjustedPixel.Y, VALID_ADJUSTED_POINT_COLOR);
                    });
                    rejectedPoints.ForEach(adjustedPoint =>
                    {
                        var adjustedPixel = PointToBitmapPixel(adjustedPoint.X, adjustedPoint.Y, requestedPoint);
                        bmp.SetPixel(adjustedPixel.X, adjustedPixel.Y, REJECTED_ADJUSTED_POINT_COLOR);
                    });
                    try
                    {
                        // Start and exit calls use fixed names, so each save replaces the previous
                        // bitmap of the same kind.
                        var filename = $"PoTBitmap-{(isExit ? "Exit" : "Start")}.bmp";
                        var tempFolder = Path.GetTempPath();
                        bmp.Save(Path.Combine(tempFolder, filename));
                    }
                    catch
                    {
                        // Ignore possible exceptions
                    }
                }
            }

            return adjustedPoints;
        }

        /// <summary>
        /// Steps one pixel at a time along the longer axis from (pixelX2, pixelY2) to (pixelX1,
        /// pixelY1), moving the other axis by a fraction, and judges each step by the previous and
        /// current colors. Identical endpoints return true before any step.
        /// </summary>
        private static bool NoObstaclesBetweenPoints(Bitmap bmp, int pixelX1, int pixelY1, int pixelX2, int pixelY2, bool includeObstacleExtendedArea)
        {
            double distanceX = pixelX1 - pixelX2;
            double distanceY = pixelY1 - pixelY2;
            double stepX = 0;
            double stepY = 0;
            // Example: from (80,75) toward (70,70), distanceX = −10 and distanceY = −5, so stepX =
            // −1 and stepY = −0.5, and ten steps land exactly on (70,70).
            if (Math.Abs(distanceX) > Math.Abs(distanceY))
            {
                stepX = distanceX / Math.Abs(distanceX);
                stepY = distanceY / Math.Abs(distanceX);
            }
            else
            {
                stepY = distanceY / Math.Abs(distanceY);
                stepX = distanceX / Math.Abs(distanceY);
            }

            double x = pixelX2;
            double y = pixelY2;
            int px = pixelX2;
            int py = pixelY2;

            Color lastPointColor = bmp.GetPixel(pixelX2, pixelY2); // Start pixel
            while (px != pixelX1 || py != pixelY1)
            {
                x += stepX;
                y += stepY;
                // The major axis always holds whole numbers. Math.Round uses round-half-to-even,
                // so a minor-axis value of 72.5 becomes 72.
                px = (int)Math.Round(x);
                py = (int)Math.Round(y);

                Color currentPointColor = bmp.GetPixel(px, py);

                // Entering an obstacle pixel is allowed and only leaving one fails, so a walk
                // ending on a wall pixel, as when the centre sits on a wall, still passes. With
                // the flag set, touching any band pixel also fails.
                if (((lastPointColor == OBSTACLE_COLOR || (includeObstacleExtendedArea && lastPointColor == OBSTACLE_EXTENDED_AREA_COLOR)) && currentPointColor != OBSTACLE_COLOR) ||
                    (includeObstacleExtendedArea && currentPointColor == OBSTACLE_EXTENDED_AREA_COLOR))
                {
                    return false;
                }

                lastPointColor = currentPointColor;
            }

            return true;
        }

        private static int Sqr(int x)
        {
            return x * x;
        }

        private static Color RegionIndexToGrayscale(int regionIndex)
        {
            // Index 0 gives (128,128,128) and index 5 gives (133,133,133). Being equal-channel
            // grays, they never match the bluish obstacle colors.
            return Color.FromArgb(128 + regionIndex, 128 + regionIndex, 128 + regionIndex);
        }

        private static Point PointToBitmapPixel(float x, float y, FPOINT3D bitmapCenter)
        {
            // Offsets are scaled ×100 and rounded half away from zero, and anything within ±0.5
            // maps to pixel 70. Example: 0.123 right gives 12.3, then (int)12.8 = 12, so pixel 82.
            // Example: 0.456 left gives −46.1, then −46, so pixel 24.
            float pixelsFromCenterX = (x - bitmapCenter.X) * 100;
            int pixelX = BITMAP_SIZE_HALF;
            if (pixelsFromCenterX > 0.5f)
            {
                pixelX = BITMAP_SIZE_HALF + (int)(pixelsFromCenterX + 0.5f);
            }
            else if (pixelsFromCenterX < -0.5f)
            {
                pixelX = BITMAP_SIZE_HALF + (int)(pixelsFromCenterX - 0.5f);
            }

            // Y is inverted because bitmap rows grow downward. A point 0.2 above the centre gives
            // −20 and row 50.
            float pixelsFromCenterY = (bitmapCenter.Y - y) * 100;
            int pixelY = BITMAP_SIZE_HALF;
            if (pixelsFromCenterY > 0.5f)
            {
                pixelY = BITMAP_SIZE_HALF + (int)(pixelsFromCenterY + 0.5f);
            }
            else if (pixelsFromCenterY < -0.5f)
            {
                pixelY = BITMAP_SIZE_HALF + (int)(pixelsFromCenterY - 0.5f);
            }
            return new Point(pixelX, pixelY);
        }

        private static FPOINT3D BitmapPixelToPoint(int pixelX, int pixelY, FPOINT3D bitmapCenter)
        {
            // Inverse of PointToBitmapPixel at 0.01 units per pixel, with the y sign flipped back.
            // Z is set to 0 rather than taken from the centre. Example: pixel (82, 50) gives
            // centre + (0.12, 0.20).
            FPOINT3D adjustedPoint = new FPOINT3D(bitmapCenter.X + ((pixelX - BITMAP_SIZE_HALF) / 100.0f),
                                                  bitmapCenter.Y - ((pixelY - BITMAP_SIZE_HALF) / 100.0f),
                                                  0);
            return adjustedPoint;
        }


        /// <summary>
        /// Iterative 4-neighbour flood fill using an explicit stack. Each pixel is recolored as it
        /// is pushed, so it never enters the stack twice. Returns at once if the start pixel lacks
        /// colorToReplace.
        /// </summary>
        private static void FillBitmap(Bitmap bmp, int pixelX, int pixelY, Color colorToReplace, Color newColor)
        {
            if (bmp.GetPixel(pixelX, pixelY) != colorToReplace)
            {
                return;
            }

            Stack<Point> pointsToProcess = new Stack<Point>();
            pointsToProcess.Push(new Point(pixelX, pixelY));
            bmp.SetPixel(pixelX, pixelY, newColor);

            while (pointsToProcess.Count > 0)
            {
                Point p = pointsToProcess.Pop();
                // These bounds checks keep neighbours within 0..140, since GetPixel throws outside
                // the bitmap.
                if (p.X > 0)
                {
                    FillPoint(bmp, p.X - 1, p.Y, colorToReplace, newColor, pointsToProcess);
                }

                if (p.Y > 0)
                {
                    FillPoint(bmp, p.X, p.Y - 1, colorToReplace, newColor, pointsToProcess);
                }

                if (p.X < BITMAP_SIZE - 1)
                {
                    FillPoint(bmp, p.X + 1, p.Y, colorToReplace, newColor, pointsToProcess);
                }

                if (p.Y < BITMAP_SIZE - 1)
                {
                    FillPoint(bmp, p.X, p.Y + 1, colorToReplace, newColor, pointsToProcess);
                }
            }
        }

        /// <summary>
        /// Pushes and recolors one neighbour only if it still has colorToReplace. Filled, band or
        /// obstacle pixels stop the spread.
        /// </summary>
        private static void FillPoint(Bitmap bmp, int pixelX, int pixelY, Color colorToReplace, Color newColor, Stack<Point> pointsToProcess)
        {
            if (bmp.GetPixel(pixelX, pixelY) != colorToReplace)
            {
                return;
            }

            pointsToProcess.Push(new Point(pixelX, pixelY));
            bmp.SetPixel(pixelX, pixelY, newColor);
        }
    }
}
