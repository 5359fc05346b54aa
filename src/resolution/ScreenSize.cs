/*
 * Rescales a form and its direct child controls by one half or by two, moving, resizing and
 * refonting each, so a layout made for one screen size fits another. Only the top control's
 * immediate children are changed. Controls nested inside containers keep their positions and sizes
 * within those containers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace resolution
{
    class ScreenSize
    {
        public static void VGAtoQVGA(Control top)
        {
            //change controls location
            foreach (Control CntItem in top.Controls)
            {
                // The int cast truncates, so odd values lose a pixel: 51 becomes 25.
                CntItem.Left = (int)(CntItem.Left * 0.5);
                CntItem.Top = (int)(CntItem.Top * 0.5);
                //change controls size
                CntItem.Width = (int)(CntItem.Width * 0.5);
                CntItem.Height = (int)(CntItem.Height * 0.5);
                // A control that rejects the font change keeps its old font even though its size
                // has been halved.
                try
                {
                //change controls fonts
                CntItem.Font = new Font(CntItem.Font.Name, CntItem.Font.Size * 0.5f, CntItem.Font.Style);
                }
                catch (NotSupportedException)
                { }
            }

            //form location
            top.Left = (int)(top.Left * 0.5);
            top.Top = (int)(top.Top * 0.5);
            //form size
            top.Width = (int)(top.Width * 0.5);
            top.Height = (int)(top.Height * 0.5);
            //form fonts
            top.Font = new Font(top.Font.Name, top.Font.Size * 0.5f, top.Font.Style);
        }

        /// <summary>
        /// Not an exact inverse of VGAtoQVGA: a value of 51 halved to 25 comes back as 50.
        /// </summary>
        public static void QVGAtoVGA(Control top)
        {
            //change controls location
            foreach (Control CntItem in top.Controls)
            {
                CntItem.Left = CntItem.Left * 2;
                CntItem.Top = CntItem.Top * 2;
                //change controls size
                CntItem.Width = CntItem.Width * 2;
                CntItem.Height = CntItem.Height * 2;
                try
                {
                    //change controls fonts
                    CntItem.Font = new Font(CntItem.Font.Name, CntItem.Font.Size * 2f, CntItem.Font.Style);
                }
                catch (NotSupportedException)
                { }
            }

            //form location
            top.Left = top.Left * 2;
            top.Top = top.Top * 2;
            //form size
            top.Width = top.Width * 2;
            top.Height = top.Height * 2;
            //form fonts
            top.Font = new Font(top.Font.Name, top.Font.Size * 2f, top.Font.Style);
        }
    }
}
