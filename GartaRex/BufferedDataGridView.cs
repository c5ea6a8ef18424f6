/*
 * Extends DataGridView so it is always double-buffered and, when the wall-image switch is on,
 * draws a see-through picture behind the grid in a chosen layout. Changing the image, layout,
 * alpha or back-color-from-image setting calls Refresh, so PaintBackground runs again at once.
 * PaintBackground lets the base class paint first, fills the grid area with a colour, then draws
 * the image through a ColorMatrix that scales only alpha. setColStatus sets a named column's
 * order, width and visibility in one call.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace GartaRex
{
    /// <summary>
    /// Until wallImageEnable is set true, the grid paints exactly as the base control does and
    /// every image setting is ignored.
    /// </summary>
    public class BufferedDataGridView : DataGridView
    {
        /// <summary>
        /// Null means no picture. With the switch on and no picture, PaintBackground forces the
        /// grid background to white and draws nothing more.
        /// </summary>
        private Image _backgroundImage;
        private bool _BackColorFromImage = false;
        /// <summary>
        /// Unlike the other image settings, this setter does not call Refresh, so a change shows
        /// only on the next repaint.
        /// </summary>
        public bool wallImageEnable
        {
            get { return _wallImageEnable; }
            set { _wallImageEnable = value; }
        }

        //back color from image
        public bool BackColorFromImage
        {
            get { return _BackColorFromImage; }
            set
            {
                _BackColorFromImage = value;
                // Repaint now so PaintBackground uses the new setting straight away.
                this.Refresh();
            }
        }
        /// <summary>
        /// Any value the switch in PaintBackground does not list falls to its default case, which
        /// fills the back colour and draws no image.
        /// </summary>
        private CustImageLayout _BackImageLayout;
        public CustImageLayout BackImageLayout
        {
            get { return _BackImageLayout; }
            set
            {
                _BackImageLayout = value;
                this.Refresh();
            }
        }
        private bool _wallImageEnable = false;
        /// <summary>
        /// Despite its name, this becomes the alpha multiplier (Matrix33) of the ColorMatrix: 1
        /// draws the picture opaque, 0 hides it, and 0.5 turns a fully opaque pixel (alpha 255)
        /// into about 127.
        /// </summary>
        private float _luminance = 0.5F;


        public BufferedDataGridView()
        {
            _backgroundImage = null;
        }

        /// <summary>
        /// The getter always returns true and the setter discards its value, so callers cannot turn
        /// buffering off. Drawing goes through an offscreen buffer, which limits flicker when the
        /// image is redrawn on every paint.
        /// </summary>
        protected override Boolean DoubleBuffered
        {
            get { return true; }
            set { }
        }
        protected override void PaintBackground(Graphics graphics, Rectangle clipBounds,
            Rectangle gridBounds)
        {
            // The base background is painted first so that the fill and the picture below are
            // drawn over it.
            base.PaintBackground(graphics, clipBounds, gridBounds);
            if (!_wallImageEnable)
                return;
            if (_backgroundImage == null)
            {
                // This branch is reached only with the switch on and no image.
                this.BackgroundColor = Color.White;
                return;
            }

            // The fill colour defaults to the grid's BackgroundColor; it can be replaced by the
            // image's corner pixel below.
            Color back = BackgroundColor;
            if (_BackColorFromImage)
            {
                // The image is copied into a Bitmap so that GetPixel can be used on any Image
                // type. The using block disposes the copy. Pixel (0,0), the top-left corner,
                // becomes the fill colour so the area around the picture matches its edge.
                using (Bitmap wimage = new Bitmap(_backgroundImage))
                {
                    back = wimage.GetPixel(0, 0);
                }
            }
            // A new ColorMatrix starts as the identity. Only the alpha scale differs from it, so
            // colours pass through unchanged while transparency is applied.
            ColorMatrix cm = new ColorMatrix();
            cm.Matrix00 = 1;//R
            cm.Matrix11 = 1;//G
            cm.Matrix22 = 1;//B
            cm.Matrix33 = _luminance;//A
            cm.Matrix44 = 1;
            System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
            ia.SetColorMatrix(cm);

            //背景を描画する
            graphics.FillRectangle(new SolidBrush(back), gridBounds);
            // Every layout copies the whole source image (0,0,width,height, in pixels) through the
            // same attributes. Only the destination rectangle changes, and parts that fall outside
            // the control are clipped.
            switch (_BackImageLayout)
            {
                default:
                    return;
                // Positions are measured from the client origin (0,0), not from gridBounds.
                case CustImageLayout.TopLeft:
                    //左上
                    graphics.DrawImage(_backgroundImage,
                    new Rectangle(0, 0, _backgroundImage.Width,
                        _backgroundImage.Height),
                    0, 0, _backgroundImage.Width, _backgroundImage.Height,
                     GraphicsUnit.Pixel,
                    ia);

                    break;
                // x is the client width minus the image width. For example, an 800-wide client and
                // a 200-wide image give x = 600. If the image is wider than the client, x is
                // negative and the image's left side is cut off.
                case CustImageLayout.TopRight:
                    //右上
                    graphics.DrawImage(_backgroundImage,
                    new Rectangle(this.ClientRectangle.Width - _backgroundImage.Width,
                        0, _backgroundImage.Width,
                        _backgroundImage.Height),
                    0, 0, _backgroundImage.Width, _backgroundImage.Height,
                     GraphicsUnit.Pixel,
                    ia);
                    break;
                case CustImageLayout.BottomLeft:
                    //左下
                    graphics.DrawImage(_backgroundImage,
                    new Rectangle(0, this.ClientRectangle.Height - _backgroundImage.Height,
                        _backgroundImage.Width,
                        _backgroundImage.Height),
                    0, 0, _backgroundImage.Width, _backgroundImage.Height,
                     GraphicsUnit.Pixel,
                    ia);
                    break;
                case CustImageLayout.BottomRight:
                    //右下
                    graphics.DrawImage(_backgroundImage,
                    new Rectangle(this.ClientRectangle.Width - _backgroundImage.Width,
                        this.ClientRectangle.Height - _backgroundImage.Height,
                        _backgroundImage.Width, _backgroundImage.Height),
                    0, 0, _backgroundImage.Width, _backgroundImage.Height,
                     GraphicsUnit.Pixel,
                     ia);
                    break;
                // Centred horizontally with integer division: (801 - 200) / 2 = 300, so an odd
                // leftover pixel goes to the right.
                case CustImageLayout.Top:
                    //上へ寄せる
                    graphics.DrawImage(_backgroundImage,
                    new Rectangle((this.ClientRectangle.Width - _backgroundImage.Width) / 2, 0,
                        _backgroundImage.Width, _backgroundImage.Height),
                    0, 0, _backgroundImage.Width, _backgroundImage.Height,
                     GraphicsUnit.Pixel,
                    ia);
                    break;
                case CustImageLayout.Bottom:
                    //下へ寄せる
                    graphics.DrawImage(_backgroundImage,
                    new Rectangle((this.ClientRectangle.Width - _backgroundImage.Width) / 2,
                        this.ClientRectangle.Height - _backgroundImage.Height,
                        _backgroundImage.Width, _backgroundImage.Height),
                    0, 0, _backgroundImage.Width, _backgroundImage.Height,
                     GraphicsUnit.Pixel,
                    ia);
                    break;
                // Vertical centring works the same way as horizontal centring in Top and Bottom,
                // with the odd pixel left below the image.
                case CustImageLayout.Left:
                    //左へ寄せる
                    graphics.DrawImage(_backgroundImage,
                    new Rectangle(0, (this.ClientRectangle.Height - _backgroundImage.Height) / 2,
                        _backgroundImage.Width, _backgroundImage.Height),
                    0, 0, _backgroundImage.Width, _backgroundImage.Height,
                     GraphicsUnit.Pixel,
                    ia);
                    break;
                case CustImageLayout.Right:
                    //右へ寄せる
                    graphics.DrawImage(_backgroundImage,
                    new Rectangle(this.ClientRectangle.Width - _backgroundImage.Width,
                        (this.ClientRectangle.Height - _backgroundImage.Height) / 2,
                        _backgroundImage.Width, _backgroundImage.Height),
                    0, 0, _backgroundImage.Width, _backgroundImage.Height,
                     GraphicsUnit.Pixel,
                    ia);
                    break;
                // Columns and rows are rounded up so the last tile covers any partial strip. An
                // 800-wide client with a 300-wide image gives ceil(2.67) = 3 columns, and the
                // third tile is clipped at x = 800.
                case CustImageLayout.Tile:
                    //並べて表示する
                    int columns = Convert.ToInt32(Math.Ceiling((double)this.ClientRectangle.Width /
                        (double)_backgroundImage.Width));
                    int rows = Convert.ToInt32(Math.Ceiling((double)this.ClientRectangle.Height /
                        (double)_backgroundImage.Height));
                    // Tiles start at the client origin. Each step moves one image width right or
                    // one image height down, and the images are never scaled.
                    for (int i = 0; i <= columns - 1; i++)
                    {
                        for (int j = 0; j <= rows - 1; j++)
                        {
                            graphics.DrawImage(_backgroundImage,
                            new Rectangle(_backgroundImage.Width * i, _backgroundImage.Height * j,
                                _backgroundImage.Width, _backgroundImage.Height),
                            0, 0, _backgroundImage.Width, _backgroundImage.Height,
                             GraphicsUnit.Pixel,
                            ia);
                        }
                    }
                    break;
                // The size comes from gridBounds, but the offsets are added to 0 rather than to
                // gridBounds.X or gridBounds.Y.
                case CustImageLayout.Center:
                    //真ん中に表示する
                    Rectangle dest = new Rectangle((gridBounds.Width - _backgroundImage.Width) / 2,
                        (gridBounds.Height - _backgroundImage.Height) / 2,
                        _backgroundImage.Width, _backgroundImage.Height);
                    graphics.DrawImage(_backgroundImage, dest,
                        0, 0, _backgroundImage.Width, _backgroundImage.Height, GraphicsUnit.Pixel, ia);
                    break;
                // The image is stretched to fill gridBounds without keeping its aspect ratio.
                case CustImageLayout.Stretch:
                    //領域いっぱいに引き伸ばす
                    graphics.DrawImage(_backgroundImage,
                    gridBounds,
                    0, 0, _backgroundImage.Width, _backgroundImage.Height,
                     GraphicsUnit.Pixel,
                    ia);
                    break;
                // The smaller of the two scale factors keeps the aspect ratio and keeps the image
                // inside the client. For an 800x600 client and a 400x400 image, the width scale is
                // 2 and the height scale is 1.5; 1.5 wins, giving a 600x600 image at x = (800 -
                // 600) / 2 = 100, y = 0.
                case CustImageLayout.Zoom:
                    //縦横比を保って拡大縮小する
                    //引き伸ばせるだけ引き伸ばす
                    double scaleWidth = (double)this.ClientRectangle.Width / (double)_backgroundImage.Width;
                    double scaleHeight = (double)this.ClientRectangle.Height / (double)_backgroundImage.Height;
                    double minScale = Math.Min(scaleWidth, scaleHeight);
                    //描画する範囲を計算する
                    Size suitableSize = new Size()
                    {
                        Width =
                        Convert.ToInt32(Math.Ceiling((double)_backgroundImage.Width * minScale)),
                        Height =
                        Convert.ToInt32(Math.Ceiling((double)_backgroundImage.Height * minScale))
                    };

                    //描画する位置を求める
                    int suitableX = 0;
                    // An offset is computed only on an axis with spare room. Rounding up with
                    // Ceiling can make the size a pixel larger than the client, and in that case
                    // the offset stays 0 instead of going negative.
                    if (this.ClientRectangle.Width > suitableSize.Width)
                        suitableX = (int)Math.Floor((this.ClientRectangle.Width - suitableSize.Width) / 2.0);
                    int suitableY = 0;
                    if (this.ClientRectangle.Height > suitableSize.Height)
                        suitableY = (int)Math.Floor(((double)this.ClientRectangle.Height - suitableSize.Height) / 2.0);
                    Rectangle r2 = new Rectangle(suitableX, suitableY, suitableSize.Width, suitableSize.Height);
                    graphics.DrawImage(_backgroundImage, r2,
                        0, 0, _backgroundImage.Width, _backgroundImage.Height, GraphicsUnit.Pixel, ia);
                    break;
            }
        }


        /// <summary>
        /// Assigning null while the switch is on makes the next paint set the background to white.
        /// </summary>
        public Image backImage
        {
            get { return _backgroundImage; }
            set
            {
                _backgroundImage = value;
                this.Refresh();
            }
        }
        public float backImageluminance
        {
            get { return _luminance; }
            set
            {
                _luminance = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// カラムの設定をまとめて行う
        /// </summary>
        /// <param name="colname">設定するカラムのName</param>
        /// <param name="width">幅</param>
        /// <param name="dispIndex">表示順</param>
        /// <param name="visible">表示</param>
        public void setColStatus(string colname, int width, int dispIndex, bool visible = true)
        {
            // The column is found by its Name, not its header text. DisplayIndex is set before
            // Width and Visible.
            DataGridViewColumn col = this.Columns[colname];
            col.DisplayIndex = dispIndex;
            col.Width = width;
            col.Visible = visible;
        }
    }
}//end of namespace
