/*
 * Draws straight pixel lines in immediate-mode GUI by stamping a small square texture at each
 * step. The convenience overloads fill in GUI.contentColor and width 1 and truncate float points
 * to ints. They then funnel into the integer DrawLine, which walks a Bresenham path, or into
 * LineZ, which draws a three-segment stepped path.
 */
using System;
using UnityEngine;

/// \class Drawing
/// \brief Some handy straight line drawers.
public class Drawing : System.Object
{
    /// <summary>
    /// Shared by both line methods; it is created on the first draw as a 1x1 texture and reused
    /// afterwards.
    /// </summary>
    static public Texture2D lineTex;

    static public void DrawLine(Rect rect) { DrawLine(rect, GUI.contentColor, 1.0f); }
    static public void DrawLine(Rect rect, Color color) { Drawing.DrawLine(rect, color, 1.0f); }
    static public void DrawLine(Rect rect, float width) { DrawLine(rect, GUI.contentColor, width); }
    /// <summary>
    /// Draws the rect's diagonal, from its top-left corner to its bottom-right corner.
    /// </summary>
    static public void DrawLine(Rect rect, Color color, float width) { Drawing.DrawLine(new Vector2(rect.x, rect.y), new Vector2(rect.x + rect.width, rect.y + rect.height), color, width); }
    static public void DrawLine(Vector2 pointA, Vector2 pointB) { DrawLine(pointA, pointB, GUI.contentColor, 1.0f); }
    static public void DrawLine(Vector2 pointA, Vector2 pointB, Color color) { DrawLine(pointA, pointB, color, 1.0f); }
    static public void DrawLine(Vector2 pointA, Vector2 pointB, float width) { DrawLine(pointA, pointB, GUI.contentColor, width); }
    static public void DrawLine(Vector2 pointA, Vector2 pointB, Color color, float width) { DrawLine((int)pointA.x, (int)pointA.y, (int)pointB.x, (int)pointB.y, color, width); }

    /// <summary>
    /// Tints through GUI.color and restores the previous colour at the end. Each of the w+1 or h+1
    /// squares is width by width, with its top-left corner at the current point.
    /// </summary>
    static public void DrawLine(int x1, int y1, int x2, int y2, Color color, float width)
    {
        Color savedColor = GUI.color;
        GUI.color = color;

        if (Drawing.lineTex == null)
        {
            Drawing.lineTex = new Texture2D(1, 1);
        }

        // w and h are absolute spans, while dx1 and dy1 carry the step direction on each axis.
        int w = x2 - x1;
        int h = y2 - y1;
        if (w<0) w = -w;
        if (h <0) h = -h;

        int dx1 = 1;
		if (x2<x1) dx1 = -1;
		int dy1 = 1;
		if (y2<y1) dy1 = -1;

        int dx2, dy2;

		int x = x1, y = y1;
        int f;

        int i;

        // When w equals h, the else branch runs and steps y on every iteration.
        if (w > h)
        {
            GUI.DrawTexture(new Rect(x, y, width, width), lineTex);
            // The error term f decides when the minor axis steps; for (0,0) to (4,2), w=4, h=2 and
            // f starts at 0, so the stamped points are (0,0), (1,1), (2,1), (3,2) and (4,2).
            f = 2 * h - w;
            dy2 = 2 * (h - w);
            dx2 = 2 * h;
            for (i = 0; i < w; i++)
            {
                if (f >= 0)
                {
                    y += dy1;
                    f += dy2;
                }
                else
                    f += dx2;
                x += dx1;
                GUI.DrawTexture(new Rect(x, y, width, width), lineTex);
            }
        }
        else
        {
            GUI.DrawTexture(new Rect(x, y, width, width), lineTex);
            f = 2 * w - h;
            dx2 = 2 * (w - h);
            dy2 = 2 * w;
            for (i = 0; i < h; i++)
            {
                if (f >= 0)
                {
                    x += dx1;
                    f += dx2;
                }
                else
                    f += dy2;
                y += dy1;
                GUI.DrawTexture(new Rect(x, y, width, width), lineTex);
            }
        }
 
        GUI.color = savedColor;
    }

    static public void LineZ(Vector2 pointA, Vector2 pointB) { LineZ(pointA, pointB, GUI.contentColor, 1.0f); }
    static public void LineZ(Vector2 pointA, Vector2 pointB, Color color, float width) { LineZ((int)pointA.x, (int)pointA.y, (int)pointB.x, (int)pointB.y, color, width); }
    static public void LineZ(Vector2 pointA, Vector2 pointB, float width) { LineZ((int)pointA.x, (int)pointA.y, (int)pointB.x, (int)pointB.y, GUI.contentColor, width); }

    /// <summary>
    /// Steps horizontally for half of dx, then vertically for all of dy, then horizontally for the
    /// other half, drawing each square before the coordinate advances; for (0,0) to (4,2) it stamps
    /// (0,0), (1,0), (2,0), (2,1), (2,2) and (3,2).
    /// </summary>
    static public void LineZ(int x0, int y0, int x1, int y1, Color color, float width)
    {
        Color savedColor = GUI.color;

        int dx = Math.Abs(x0 - x1);
        int dy = Math.Abs(y0 - y1);

        int sx = 1;
        int sy = 1;
        if (x0 > x1) sx = -1;
        if (y0 > y1) sy = -1;

        if (lineTex == null)
        {
            lineTex = new Texture2D(1, 1);
            lineTex.SetPixel(lineTex.width, lineTex.height, color);
            lineTex.Apply();
        }

        for (int i = 0; i < dx / 2; ++i)
        {
            GUI.DrawTexture(new Rect(x0, y0, width, width), lineTex);
            x0 += sx;
        }
        for (int i = 0; i < dy; ++i)
        {
            GUI.DrawTexture(new Rect(x0, y0, width, width), lineTex);
            y0 += sy;
        }
        for (int i = 0; i < dx / 2; ++i)
        {
            GUI.DrawTexture(new Rect(x0, y0, width, width), lineTex);
            x0 += sx;
        }
    }
}
