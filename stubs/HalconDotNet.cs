// 替身: HALCON 的 .NET 库 (HalconDotNet) 与显示控件 HWindow_Final 需要其原生库与许可证, 这里无法获得。
// 只有本程序调用的成员; 区域是像素集合, 区域运算真正计算像素; 显示的图像是同样大小的灰色底。
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HalconDotNet;

namespace HalconDotNet
{
    public class HObject
    {
    }

    public class HImage : HObject
    {
        public int Width, Height;

        /// <summary>
        /// The type argument is ignored and no pixels are kept in this stub, whereas HALCON
        /// allocates an image of that pixel type.
        /// </summary>
        public HImage(string type, int width, int height)
        {
            Width = width;
            Height = height;
        }
    }

    public class HRegion : HObject
    {
        public HashSet<Point> Points = new HashSet<Point>();

        public HRegion()
        {
        }

        //矩形, 含两角
        public HRegion(int row1, int column1, int row2, int column2)
        {
            for (int row = row1; row <= row2; row++)
                for (int column = column1; column <= column2; column++) Points.Add(new Point(column, row));
        }

        HRegion Copy()
        {
            HRegion region = new HRegion();
            region.Points.UnionWith(Points);
            return region;
        }

        public HRegion Difference(HRegion other) { HRegion r = Copy(); r.Points.ExceptWith(other.Points); return r; }
        public HRegion Intersection(HRegion other) { HRegion r = Copy(); r.Points.IntersectWith(other.Points); return r; }
        public HRegion Union2(HRegion other) { HRegion r = Copy(); r.Points.UnionWith(other.Points); return r; }
        public HRegion SymmDifference(HRegion other) { HRegion r = Copy(); r.Points.SymmetricExceptWith(other.Points); return r; }
    }
}

namespace ZenviNo
{
    //显示的内容留在 Image 中
    public class HWindow_Final : PictureBox
    {
        //显示图像, 清除原有内容
        public void HobjectToHimage(HImage image)
        {
            Bitmap bitmap = new Bitmap(image.Width, image.Height);
            using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(Color.Gray);
            Image = bitmap;
        }

        //叠加显示区域
        public void DispObj(HObject obj, string color)
        {
            if (Image == null) Image = new Bitmap(Width, Height);
            Bitmap bitmap = (Bitmap)Image;
            foreach (Point p in ((HRegion)obj).Points)
                if (new Rectangle(Point.Empty, bitmap.Size).Contains(p)) bitmap.SetPixel(p.X, p.Y, Color.FromName(color));
            Invalidate();
        }
    }
}
