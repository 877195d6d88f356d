/*
 * Edits and plays back a scene built from image layers. Each row of the grid, bound to the DioDef
 * table, names a background image with an offset and a transparent color, a rail image whose black
 * outline becomes a path, a direction, a speed and up to five icon images. Load reads the table
 * from an XML file whose name is built from Class1's static fields, and FormClosed writes it back
 * along with the window bounds. In display mode timer2 fires once and calls DispDiorama, which
 * builds per-row caches and then starts timer1; each timer1 tick composes a new frame from those
 * caches, moving icons along their paths, and pictureBox1's Paint draws it. DispDiorama must run
 * before timer1 ticks, since the tick reads the arrays it allocates, and Class1.pblnDioramaExec
 * decides which mode SetFrmSize shows.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace WindowsFormsApplication1
{
    public partial class Form2 : Form
    {
        /// <summary>
        /// Frame drawn by pictureBox1_Paint; each timer1 tick disposes it and replaces it with a
        /// Class1.pintImgWidth by pintImgHeight frame, so until the first tick Paint draws this
        /// blank 200 by 200 placeholder.
        /// </summary>
        private Bitmap fbmpDiorama = new Bitmap(200, 200);
        /// <summary>
        /// Ticks counted since the form was created; MakeObjImg uses it to pick which icon of a row
        /// to show and, multiplied by the speed, how far along the rail that icon has moved. It is
        /// not reset when display restarts.
        /// </summary>
        private int fintTimeCnt = 0;
        /// <summary>
        /// Background layer per row, filled only where fblnBack is true: a rail row gets every
        /// background accumulated since the previous rail row, and the last background row can get
        /// a trailing layer.
        /// </summary>
        private Bitmap[] fbmpBack;
        /// <summary>
        /// Marks which rows of fbmpBack hold a layer; timer1_Tick draws, and animates icons for,
        /// only these rows.
        /// </summary>
        private Boolean[] fblnBack;
        /// <summary>
        /// Rail path per row, ordered in the direction of travel by MakePntRail; only the first
        /// fintRailCnt entries of a row are meaningful.
        /// </summary>
        private Point[][] fpntRail;
        /// <summary>
        /// Number of valid points in each row's fpntRail; timer1_Tick animates a row only when both
        /// this and fintObjCnt are above zero.
        /// </summary>
        private int[] fintRailCnt;
        /// <summary>
        /// Full paths of each row's existing icon files, packed from index 0 in ObjImg1 to ObjImg5
        /// order, so a row with files only in ObjImg2 and ObjImg4 stores them at 0 and 1 and its
        /// fintObjCnt is 2.
        /// </summary>
        private string[][] fstrObjFn;
        private int[] fintObjCnt;

        public Form2()
        {
            InitializeComponent();
        }

        //ディオラマを表示する
        private void DispDiorama()
        {
            // Rebuilds every cache from the grid's current rows, then starts the animation;
            // setting the mode flag before SetFrmSize makes the picture box replace the grid.
            Cursor.Current = Cursors.WaitCursor;
            Class1.pblnDioramaExec = true;
            SetFrmSize();
            if (dataGridView1.Rows.Count > 0)
            {
                progressBar1.Value = 0;
                // The bar gets one step here and one per row, the new row included, so it never
                // fills: with 4 rows Maximum is 9 and the bar ends at 5 before it is hidden.
                progressBar1.Maximum = dataGridView1.Rows.Count + 5;
                progressBar1.Value = progressBar1.Value + 1;
                //キャッシュ作成
                fbmpBack = new Bitmap[dataGridView1.Rows.Count];
                // Every cache has one slot per grid row so a row index works in all of them; rows
                // without files keep the defaults of a null layer, a false flag and zero counts.
                fblnBack = new Boolean[dataGridView1.Rows.Count];
                fpntRail = new Point[dataGridView1.Rows.Count][];
                for (int intNo = 0; intNo < dataGridView1.Rows.Count; intNo++)
                {
                    // Placeholder path; MakePntRail replaces it through ref with an array sized to
                    // the rail bitmap, and only rows with an existing rail file reach that call.
                    fpntRail[intNo] = new Point[Class1.pintImgWidth * Class1.pintImgHeight];
                }
                fintRailCnt = new int[dataGridView1.Rows.Count];
                fstrObjFn = new string[dataGridView1.Rows.Count][];
                for (int intNo = 0; intNo < dataGridView1.Rows.Count; intNo++)
                {
                    fstrObjFn[intNo] = new string[5];
                }
                fintObjCnt = new int[dataGridView1.Rows.Count];
                // Accumulates background images until the next rail row claims them as its layer.
                Bitmap bmpTBack = new Bitmap(Class1.pintImgWidth, Class1.pintImgHeight);
                // Indexes of the last row that drew a background and of the last rail row; railNo
                // starts at -1 so the trailing-layer test after the loop treats "no rail yet" as
                // earlier than any background.
                int backNo = 0;
                int railNo = -1;
                for (int intNo = 0; intNo < dataGridView1.Rows.Count; intNo++)
                {
                    progressBar1.Value = progressBar1.Value + 1;
                    //読み込む行が新しい行かの判定
                    if (!dataGridView1.Rows[intNo].IsNewRow)
                    {
                        //背景の透明色判定
                        // Path.Combine: Mono does not take a backslash as a path separator.
                        String BackFname = Path.Combine(Class1.pstrImgDir, dataGridView1.Rows[intNo].Cells["BackImg"].Value.ToString());
                        // An empty cell combines to the image folder itself, for which File.Exists
                        // is false, so empty or missing names add nothing.
                        if (File.Exists(BackFname))
                        {
                            Bitmap bkBase = new Bitmap(BackFname);
                            string clrStr = dataGridView1.Rows[intNo].Cells["BackClr"].Value.ToString();
                            // "None" keeps every pixel opaque; any other name goes through
                            // getColor, which maps unknown names to White.
                            if (clrStr != "None")
                                bkBase.MakeTransparent(getColor(clrStr));
                            //背景放置
                            Int32 intPosX = 0;
                            Int32 intPosY = 0;
                            // An empty position cell means offset 0; a DBNull cell becomes an
                            // empty string through ToString.
                            if (dataGridView1.Rows[intNo].Cells["PosX"].Value.ToString() != "")
                                intPosX = Int32.Parse(dataGridView1.Rows[intNo].Cells["PosX"].Value.ToString());
                            if (dataGridView1.Rows[intNo].Cells["PosY"].Value.ToString() != "")
                                intPosY = Int32.Parse(dataGridView1.Rows[intNo].Cells["PosY"].Value.ToString());
                            Graphics g = Graphics.FromImage(bmpTBack);
                            // Drawn at the image's own size at the row's offset, over whatever
                            // earlier rows already put into the accumulator.
                            g.DrawImage(bkBase, intPosX, intPosY, bkBase.Width, bkBase.Height);
                            g.Dispose();
                            bkBase.Dispose();
                            backNo = intNo;
                        }
                        // Cleared first; only an existing rail file below, or the trailing-layer
                        // step after the loop, marks a row as having a layer.
                        fblnBack[intNo] = false;
                        //軌道の色判定
                        String RailFname = Path.Combine(Class1.pstrImgDir, dataGridView1.Rows[intNo].Cells["RailImg"].Value.ToString());
                        // A rail row closes the current background group: the accumulated image
                        // becomes this row's layer and a fresh accumulator starts, so later
                        // backgrounds go to a later layer.
                        if (File.Exists(RailFname))
                        {
                            Boolean blnClockwise = false;
                            string clockwiseStr = dataGridView1.Rows[intNo].Cells["Clockwise"].Value.ToString();
                            // An empty direction cell counts as clockwise, as does 右回; any other
                            // value, such as 左回, is counter-clockwise. timer1_Tick repeats this
                            // rule and the two must stay in step.
                            if (String.IsNullOrEmpty(clockwiseStr))
                                blnClockwise = true;
                            else
                                if (clockwiseStr == "右回")
                                    blnClockwise = true;
                            // Fills this row's path and point count by ref, replacing the
                            // placeholder array.
                            MakePntRail(RailFname, blnClockwise, ref fpntRail[intNo], ref fintRailCnt[intNo]);
                            // The layer is a copy of the accumulator drawn into a new frame-sized
                            // bitmap, so disposing the accumulator right after leaves the layer
                            // intact.
                            fbmpBack[intNo] = new Bitmap(Class1.pintImgWidth, Class1.pintImgHeight);
                            Graphics g = Graphics.FromImage(fbmpBack[intNo]);
                            g.DrawImage(bmpTBack, 0, 0, bmpTBack.Width, bmpTBack.Height);
                            g.Dispose();
                            fblnBack[intNo] = true;
                            railNo = intNo;
                            bmpTBack.Dispose();
                            bmpTBack = new Bitmap(Class1.pintImgWidth, Class1.pintImgHeight);
                        }
                        //移動アイコンの透明色判定
                        fintObjCnt[intNo] = 0;
                        // Only names that resolve to existing files are kept, packed from index 0.
                        for (int intNoO = 0; intNoO < 5; intNoO++)
                        {
                            string ObjFname = Path.Combine(Class1.pstrImgDir, dataGridView1.Rows[intNo].Cells["ObjImg" + (intNoO + 1).ToString()].Value.ToString());
                            if (File.Exists(ObjFname))
                            {
                                fstrObjFn[intNo][fintObjCnt[intNo]] = ObjFname;
                                fintObjCnt[intNo]++;
                            }
                        }
                    }
                }
                // Backgrounds after the last rail row would otherwise be lost, so they become a
                // layer on the last background row. Example: rows 0 (rail), 1 and 2 (backgrounds)
                // give railNo 0 and backNo 2, so row 2 gets a layer holding rows 1 and 2, drawn
                // over row 0. With neither backgrounds nor rails, backNo 0 exceeds railNo -1 and
                // row 0 gets a blank layer.
                if (backNo > railNo)
                {
                    fbmpBack[backNo] = new Bitmap(Class1.pintImgWidth, Class1.pintImgHeight);
                    Graphics g = Graphics.FromImage(fbmpBack[backNo]);
                    g.DrawImage(bmpTBack, 0, 0, bmpTBack.Width, bmpTBack.Height);
                    g.Dispose();
                    fblnBack[backNo] = true;
                }
                bmpTBack.Dispose();
                Cursor.Current = Cursors.Default;
                progressBar1.Visible = false;
                // The caches are complete at this point, so timer1_Tick can read them.
                timer1.Enabled = true;
            }
        }
        //クロック・アンチクロックから、複数点間の絶対位置を求める
        private Point[] MakeObjPoints(Boolean getClock, Point getStart, Point getEnd, int getWidth, int getHeight)
        {
            // Returns the three corners Graphics.DrawImage takes for a parallelogram: upper-left,
            // upper-right, lower-left. The image's width runs along the line from getStart toward
            // getEnd and its height along the perpendicular, so an icon turns with the rail;
            // counter-clockwise mirrors it.
            Point[] bkPoint = new Point[3];
            //地点間の絶対位置
            double dCnt = Math.Pow(Math.Pow((getStart.X - getEnd.X), 2) + Math.Pow((getStart.Y - getEnd.Y), 2), 0.5);
            double dCntX = 0;
            double dCntY = 0;
            double dCntDminX = 0;
            double dCntDminY = 0;
            if (dCnt > 0)
            {
                // Unit direction from start to end, scaled by the image height (dCntX, dCntY) and
                // by the width (dCntDminX, dCntDminY). Example: start (10,0), end (0,0), width 4,
                // height 2 give dCnt 10, dCntX -2, dCntY 0, dCntDminX -4, dCntDminY 0.
                dCntX = (getEnd.X - getStart.X) * getHeight / dCnt;
                dCntY = (getEnd.Y - getStart.Y) * getHeight / dCnt;
                dCntDminX = (getEnd.X - getStart.X) * getWidth / dCnt;
                dCntDminY = (getEnd.Y - getStart.Y) * getWidth / dCnt;
                if (getClock)
                {
                    //時計回りの画像描画地点計算
                    bkPoint[2].X = (int)(getStart.X + dCntDminX);
                    bkPoint[2].Y = (int)(getStart.Y + dCntDminY);
                    // Clockwise, same example: the sign stays 1 because dCntX is not positive,
                    // giving lower-left (6,0), upper-left (6,-2) and upper-right (10,-2), so the
                    // icon stands above the rail between x 6 and 10.
                    int intSignX = 1;
                    if (dCntX > 0)
                        intSignX = -1;
                    bkPoint[0].X = (int)(getStart.X + dCntDminX - dCntY * intSignX);
                    bkPoint[0].Y = (int)(getStart.Y + dCntDminY + dCntX * intSignX);
                    bkPoint[1].X = (int)(getStart.X - dCntY * intSignX);
                    bkPoint[1].Y = (int)(getStart.Y + dCntX * intSignX);
                }
                else
                {
                    //逆時計回りの画像描画地点計算
                    bkPoint[2].X = getStart.X;
                    bkPoint[2].Y = getStart.Y;
                    // Counter-clockwise, same example: dCntX is negative so the sign is -1, giving
                    // lower-left (10,0), upper-left (10,-2) and upper-right (6,-2); the left and
                    // right edges swap, mirroring the icon horizontally against the clockwise
                    // case.
                    int intSignX = 1;
                    if (dCntX < 0)
                        intSignX = -1;
                    bkPoint[0].X = (int)(getStart.X + dCntY * intSignX);
                    bkPoint[0].Y = (int)(getStart.Y - dCntX * intSignX);
                    bkPoint[1].X = (int)(getStart.X + dCntY * intSignX + dCntDminX);
                    bkPoint[1].Y = (int)(getStart.Y - dCntX * intSignX + dCntDminY);
                }
            }
            else
            {
                // Start and end coincide, so there is no direction: lower-left is getStart and
                // both upper corners lie on y = getStart.Y + getHeight, with no rotation.
                bkPoint[2].X = getStart.X;
                bkPoint[2].Y = getStart.Y;
                bkPoint[0].X = getStart.X;
                bkPoint[0].Y = getStart.Y + getHeight;
                bkPoint[1].X = getStart.X + getWidth;
                bkPoint[1].Y = getStart.Y + getHeight;
            }
            return bkPoint;
        }
        //動体画像作成
        private Bitmap MakeObjImg(int getLineCnt, int getTimeCnt, Boolean getClock, string getClrStr, int getSpeed)
        {
            // Frame-sized and initially transparent, so the icon is drawn at absolute rail
            // coordinates and the result can be laid over the scene; the row's transparent color
            // is applied to this whole bitmap after the icon is drawn.
            Bitmap objImg = new Bitmap(Class1.pintImgWidth, Class1.pintImgHeight);
            //定義された複数のアイコンから表示するアイコンを設定する
            int intEleNo = getTimeCnt % fintObjCnt[getLineCnt];
            // The icon cycles with each tick: with 3 icons, tick 7 shows icon 7 % 3 = 1. The file
            // is loaded anew on every call and disposed after drawing.
            Bitmap objImg2 = new Bitmap(fstrObjFn[getLineCnt][intEleNo]);
            // A zero or negative speed is treated as 1, so the icon always advances.
            if (getSpeed <= 0)
                getSpeed = 1;
            //軌道ポイントと移動感覚から表示位置を計算する
            Point pntS = new Point(0, 0);
            Point pntE = new Point(0, 0);
            //パラメータを整理
            Point[] pntRail = fpntRail[getLineCnt];
            // With at most one path point the icon stays at the first point; timer1_Tick calls
            // this only when the count is above zero.
            if (fintRailCnt[getLineCnt] <= 1)
            {
                pntS = pntRail[0];
                pntE = pntRail[0];

            }
            else
            {
                // The icon's lead point advances by speed path points per tick and wraps at the
                // end of the path.
                int intNo = getTimeCnt * getSpeed % fintRailCnt[getLineCnt];
                // The tail point lies icon-width path points behind the lead; adding the count
                // times 1000 keeps the left operand of % non-negative. Example: 50 points, lead 3
                // and width 10 give (3 + 50000 - 10) % 50 = 43.
                int intNoE = (intNo + fintRailCnt[getLineCnt] * 1000-objImg2.Width) % fintRailCnt[getLineCnt];
                pntS = pntRail[intNo];
                pntE = pntRail[intNoE];
            }
            //動体アイコンを描く
            Graphics g = Graphics.FromImage(objImg);
            // The icon's width spans the segment between tail and lead, so it follows the rail's
            // local direction.
            Point[] bkPoint = MakeObjPoints(getClock, pntS, pntE, objImg2.Width, objImg2.Height);
            g.DrawImage(objImg2, bkPoint);
            g.Dispose();
            objImg2.Dispose();
            //アイコンの透明色を設定する
            if (getClrStr != "None")
                objImg.MakeTransparent(getColor(getClrStr));
            return objImg;
        }
        //軌道データ作成（メイン）
        private void MakePntRail(string getRailFile, Boolean getClock, ref Point[] putRail, ref int putRailCnt)
        {
            // Turns a rail bitmap into an ordered path in two stages: it marks outline points of
            // pure-black pixels, then chains the marked points into putRail. Without the file, the
            // ref arguments are left untouched.
            if (File.Exists(getRailFile))
            {
                //定義ファイルから軌道端点をboolean2次元配列に取出す
                Bitmap bkB = new Bitmap(getRailFile);
                // Marks outline points: on every horizontal, vertical and 45-degree scan line only
                // the first and last black pixel are set true.
                bool[,] blnRails = new bool[bkB.Width, bkB.Height];
                //横に読んでいき、最初と最後にtrueをファイル読み込みする
                for (int i = 0; i < bkB.Height - 1; i++)
                {
                    // 9999 and 0 are sentinels: if a row holds no black pixel, intXs stays above
                    // intXe and nothing is marked.
                    int intXs = 9999;
                    int intXe = 0;
                    for (int j = 0; j < bkB.Width - 1; j++)
                    {
                        if (bkB.GetPixel(j, i).ToArgb() == Color.Black.ToArgb())
                        {
                            if (intXs > j) { intXs = j; }
                            if (intXe < j) { intXe = j; }
                        }
                    }
                    if (intXs <= intXe)
                    {
                        blnRails[intXs, i] = true;
                        blnRails[intXe, i] = true;
                    }
                }
                //縦に読んでいき、最初と最後にtrueをファイル読み込みする
                for (int i = 0; i < bkB.Width - 1; i++)
                {
                    // The same as the row scan, done per column.
                    int intYs = 9999;
                    int intYe = 0;
                    for (int j = 0; j < bkB.Height - 1; j++)
                    {
                        if (bkB.GetPixel(i, j).ToArgb() == Color.Black.ToArgb())
                        {
                            if (intYs > j) { intYs = j; }
                            if (intYe < j) { intYe = j; }
                        }
                    }
                    if (intYs <= intYe)
                    {
                        blnRails[i, intYs] = true;
                        blnRails[i, intYe] = true;
                    }
                }
                //斜45度に読んでいき、最初と最後にtrueをファイル読み込みする
                for (int i = 0; i < bkB.Height; i++)
                {
                    // Diagonals running down-right from each row of the left edge: x = j, y = i +
                    // j.
                    Point pntMin = new Point(9999, 9999);
                    Point pntMax = new Point(0, 0);
                    for (int j = 0; j < bkB.Width; j++)
                    {
                        int x = j; int y = i + j;
                        if (y < bkB.Height - 1)
                        {
                            if (bkB.GetPixel(x, y).ToArgb() == Color.Black.ToArgb())
                            {
                                // Along one down-right diagonal x and y grow together, so the
                                // first black pixel becomes the minimum and the last the maximum.
                                if (pntMin.X > x && pntMin.Y > y)
                                {
                                    pntMin.X = x; pntMin.Y = y;
                                }
                                if (pntMax.X < x && pntMax.Y < y)
                                {
                                    pntMax.X = x; pntMax.Y = y;
                                }
                            }
                        }
                    }
                    if (pntMin.X < 9999 && pntMin.Y < 9999)
                    {
                        blnRails[pntMin.X, pntMin.Y] = true;
                    }
                    if (pntMax.X > 0 && pntMax.Y > 0)
                    {
                        blnRails[pntMax.X, pntMax.Y] = true;
                    }
                }
                //斜45度に読んでいき、最初と最後にtrueをファイル読み込みする
                for (int i = 0; i < bkB.Width; i++)
                {
                    // Diagonals running down-right from the top edge, starting at column i: x = i
                    // + j, y = j.
                    Point pntMin = new Point(9999, 9999);
                    Point pntMax = new Point(0, 0);
                    for (int j = 0; j < bkB.Width; j++)
                    {
                        int x = i + j; int y = j;
                        if (x < bkB.Width - 1 && y < bkB.Height - 1)
                        {
                            if (bkB.GetPixel(x, y).ToArgb() == Color.Black.ToArgb())
                            {
                                if (pntMin.X > x && pntMin.Y > y)
                                {
                                    pntMin.X = x; pntMin.Y = y;
                                }
                                if (pntMax.X < x && pntMax.Y < y)
                                {
                                    pntMax.X = x; pntMax.Y = y;
                                }
                            }
                        }
                    }
                    if (pntMin.X < 9999 && pntMin.Y < 9999)
                    {
                        blnRails[pntMin.X, pntMin.Y] = true;
                    }
                    if (pntMax.X > 0 && pntMax.Y > 0)
                    {
                        blnRails[pntMax.X, pntMax.Y] = true;
                    }
                }
                //斜45度に読んでいき、最初と最後にtrueをファイル読み込みする
                for (int i = 0; i < bkB.Height; i++)
                {
                    // Anti-diagonals from the right edge walked down-left: as j falls, x falls and
                    // y rises. pntMin keeps the end nearest the top-right and pntMax the end
                    // nearest the bottom-left.
                    Point pntMin = new Point(0,9999);
                    Point pntMax = new Point(9999, 0);
                    for (int j = bkB.Width-1; j >= 0; j--)
                    {
                        int x = j; int y = i + (bkB.Width - 1 - j);
                        if (x>=0 && y>=0 &&x<bkB.Width && y < bkB.Height)
                        {
                            if (bkB.GetPixel(x, y).ToArgb() == Color.Black.ToArgb())
                            {
                                if (pntMin.X < x && pntMin.Y > y)
                                {
                                    pntMin.X = x; pntMin.Y = y;
                                }
                                if (pntMax.X > x && pntMax.Y < y)
                                {
                                    pntMax.X = x; pntMax.Y = y;
                                }
                            }
                        }
                    }
                    if (pntMin.X > 0 && pntMin.Y < 9999)
                    {
                        blnRails[pntMin.X, pntMin.Y] = true;
                    }
                    if (pntMax.X < 9999 && pntMax.Y > 0)
                    {
                        blnRails[pntMax.X, pntMax.Y] = true;
                    }
                }
                //斜45度に読んでいき、最初と最後にtrueをファイル読み込みする
                for (int i = bkB.Width - 1; i >= 0; i--)
                {
                    // Anti-diagonals starting on the top edge at column i, again walked down-left.
                    Point pntMin = new Point(0, 9999);
                    Point pntMax = new Point(9999, 0);
                    for (int j = bkB.Width - 1; j >= 0; j--)
                    {
                        int x = j - (bkB.Width - 1 - i); int y = bkB.Width - 1 - j;
                        if (x >= 0 && y >= 0 && x < bkB.Width && y < bkB.Height)
                        {
                            if (bkB.GetPixel(x, y).ToArgb() == Color.Black.ToArgb())
                            {
                                if (pntMin.X < x && pntMin.Y > y)
                                {
                                    pntMin.X = x; pntMin.Y = y;
                                }
                                if (pntMax.X > x && pntMax.Y < y)
                                {
                                    pntMax.X = x; pntMax.Y = y;
                                }
                            }
                        }
                    }
                    if (pntMin.X > 0 && pntMin.Y < 9999)
                    {
                        blnRails[pntMin.X, pntMin.Y] = true;
                    }
                    if (pntMax.X < 9999 && pntMax.Y > 0)
                    {
                        blnRails[pntMax.X, pntMax.Y] = true;
                    }
                }
                // The source bitmap is no longer needed; everything after this works on blnRails.
                bkB.Dispose();
                //軌道データ配列作成
                bool[,] blnUsedRail = new bool[blnRails.GetLength(0), blnRails.GetLength(1)];
                // Room for every pixel, so the path can never outgrow the array.
                putRail = new Point[blnRails.GetLength(0) * blnRails.GetLength(1)];
                putRailCnt = 0;
                int intRailCnt = 0;
                // Row-major scan: the first two marked points become putRail[0] and putRail[1],
                // and intRailCnt counts every marked point.
                for (int i = 0; i < blnRails.GetLength(1) - 1; i++)
                {
                    for (int j = 0; j < blnRails.GetLength(0) - 1; j++)
                    {
                        if (blnRails[j, i])
                        {
                            if (putRailCnt <= 1)
                            {
                                putRail[putRailCnt].X = j;
                                putRail[putRailCnt].Y = i;
                                blnUsedRail[j, i] = true;
                                putRailCnt++;
                            }
                            intRailCnt++;
                        }
                    }
                }
                // With only one or two marked points the path is left as found, unordered.
                if (intRailCnt > 2)
                {
                    //軌道端点の最初の場所
                    Boolean firstChk = true;
                    // Orients the path: clockwise wants the start left of the second point, or
                    // below it in the same column; counter-clockwise wants the reverse. Example:
                    // first points (30,5) and (40,5) stay as they are for clockwise, so travel
                    // heads right, and swap for counter-clockwise, so it heads left.
                    if (getClock)
                    {
                        if (putRail[0].X > putRail[1].X)
                        {
                            firstChk = false;
                        }
                        if (putRail[0].X == putRail[1].X && putRail[0].Y < putRail[1].Y)
                        {
                            firstChk = false;
                        }
                    }
                    else
                    {
                        if (putRail[0].X < putRail[1].X)
                        {
                            firstChk = false;
                        }
                        if (putRail[0].X == putRail[1].X && putRail[0].Y > putRail[1].Y)
                        {
                            firstChk = false;
                        }
                    }
                    if (!firstChk)
                    {
                        int x = putRail[1].X;
                        int y = putRail[1].Y;
                        putRail[1].X = putRail[0].X;
                        putRail[1].Y = putRail[0].Y;
                        putRail[0].X = x;
                        putRail[0].Y = y;
                    }
                    //軌道端座標配列作成
                    for (int i = 1; i < intRailCnt; i++)
                    {
                        //最後の端点から次の軌道探索の初期位置を設定する
                        Point pnt1 = new Point(putRail[i].X - 10, putRail[i].Y - 10);
                        if (pnt1.X < 0)
                        {
                            pnt1.X = 0;
                        }
                        if (pnt1.Y < 0)
                        {
                            pnt1.Y = 0;
                        }
                        Point pnt2 = new Point(putRail[i].X + 10, putRail[i].Y + 10);
                        if (pnt2.X >= blnRails.GetLength(0))
                        {
                            pnt2.X = blnRails.GetLength(0) - 1;
                        }
                        if (pnt2.Y >= blnRails.GetLength(1))
                        {
                            pnt2.Y = blnRails.GetLength(1) - 1;
                        }
                        //もっとも最後に探した軌道端から次の軌道端があるか検索する
                        Point[] bkRail1 = new Point[intRailCnt];
                        int bkRailCnt1 = 0;
                        for (int x = pnt1.X; x < pnt2.X; x++)
                        {
                            for (int y = pnt1.Y; y < pnt2.Y; y++)
                            {
                                if (blnRails[x, y] == true && blnUsedRail[x, y] == false)
                                {
                                    if (putRail[i].X != x || putRail[i].Y != y)
                                    {
                                        bkRail1[bkRailCnt1].X = x;
                                        bkRail1[bkRailCnt1].Y = y;
                                        bkRailCnt1++;
                                    }
                                }
                            }
                        }
                        // No unused marked point near the newest one ends the path.
                        if (bkRailCnt1 <= 0)//次の軌道端が見つかるか判定
                        {
                            break;///次の軌道が見つからなかったら終了
                        }
                        else
                        {
                            //もっとも最後に探した軌道端から次の軌道端を近い順に検索する
                            Point[] bkRail2 = new Point[intRailCnt];
                            int bkRailCnt2 = 0;
                            // Every candidate is at most 10²+10² = 200 squared pixels from the
                            // newest point, so 9999 always exceeds the first distance.
                            double dDtsMin = 9999;
                            for (int j = 0; j < bkRailCnt1; j++)
                            {
                                double dDts1 = Math.Pow(putRail[i].X - bkRail1[j].X, 2) + Math.Pow(putRail[i].Y - bkRail1[j].Y, 2);
                                double dDts2 = Math.Pow(putRail[i - 1].X - bkRail1[j].X, 2) + Math.Pow(putRail[i - 1].Y - bkRail1[j].Y, 2);
                                // Drops candidates nearer the previous point than the newest one,
                                // keeping the path from turning back, and tracks the nearest
                                // remaining distance.
                                if (dDts1 > dDts2) continue;
                                bkRail2[bkRailCnt2].X = bkRail1[j].X;
                                bkRail2[bkRailCnt2].Y = bkRail1[j].Y;
                                bkRailCnt2++;
                                if (dDtsMin > dDts1)
                                {
                                    dDtsMin = dDts1;
                                }
                            }
                            //もっとも最後に探した軌道端から次の軌道端を近い順に検索する
                            Point[] bkRail3 = new Point[intRailCnt];
                            int bkRailCnt3 = 0;
                            double dDtsMax = 0;
                            for (int j = 0; j < bkRailCnt2; j++)
                            {
                                double dDts1 = Math.Pow(putRail[i].X - bkRail2[j].X, 2) + Math.Pow(putRail[i].Y - bkRail2[j].Y, 2);
                                double dDts2 = Math.Pow(putRail[i - 1].X - bkRail2[j].X, 2) + Math.Pow(putRail[i - 1].Y - bkRail2[j].Y, 2);
                                // Keeps only candidates at that nearest distance, tracking which
                                // of them lies farthest from the previous point.
                                if (dDtsMin != dDts1) continue;
                                bkRail3[bkRailCnt3].X = bkRail2[j].X;
                                bkRail3[bkRailCnt3].Y = bkRail2[j].Y;
                                bkRailCnt3++;
                                if (dDtsMax < dDts2)
                                {
                                    dDtsMax = dDts2;
                                }
                            }
                            //もっとも遠いところを採用する
                            Point pntNew = new Point(-1, -1);
                            for (int j = 0; j < bkRailCnt3; j++)
                            {
                                double dDts2 = Math.Pow(putRail[i - 1].X - bkRail3[j].X, 2) + Math.Pow(putRail[i - 1].Y - bkRail3[j].Y, 2);
                                // Takes the first nearest candidate that is farthest from the
                                // previous point, the one that best continues forward.
                                if (dDtsMax != dDts2) continue;
                                pntNew.X = bkRail3[j].X;
                                pntNew.Y = bkRail3[j].Y;
                                break;
                            }
                            // Every candidate was dropped by the backward filter, so the path ends
                            // here.
                            if (pntNew.X == -1 && pntNew.Y == -1)
                            {
                                break;
                            }
                            // Appends the point and marks it used so no later step can revisit it.
                            putRail[i + 1].X = pntNew.X;
                            putRail[i + 1].Y = pntNew.Y;
                            putRailCnt++;
                            blnUsedRail[pntNew.X, pntNew.Y] = true;
                        }
                    }
                }
            }
        }
        //カラー名から色情報を取出し
        private Color getColor(String getStrClr)
        {
            // Maps the names offered by the BackClr and ObjClr combo columns to colors; any other
            // string, an empty cell included, yields White.
            if (getStrClr == "White") return Color.White;
            if (getStrClr == "Black") return Color.Black;
            if (getStrClr == "Red") return Color.Red;
            if (getStrClr == "Blue") return Color.Blue;
            if (getStrClr == "Yellow") return Color.Yellow;
            if (getStrClr == "Green") return Color.Green;
            return Color.White;
        }

        //フォーム画面サイズ設定
        private void SetFrmSize()
        {
            // Toggles between display mode, where the picture box fills the client area, and edit
            // mode, where the grid does; the menu shows only the item that leads to the other
            // mode, and file browsing only while editing.
            if (Class1.pblnDioramaExec)
            {
                pictureBox1.Dock = DockStyle.Fill;
                pictureBox1.Visible = true;
                dataGridView1.Visible = false;
                ジオラマ表示ToolStripMenuItem.Visible = false;
                ジオラマ定義ToolStripMenuItem.Visible = true;
                ファイル名参照ToolStripMenuItem.Visible = false;
            }
            else
            {
                dataGridView1.Dock = DockStyle.Fill;
                dataGridView1.Visible = true;
                pictureBox1.Visible = false;
                ジオラマ表示ToolStripMenuItem.Visible = true;
                ジオラマ定義ToolStripMenuItem.Visible = false;
                ファイル名参照ToolStripMenuItem.Visible = true;
            }
        }
        
        //イベント get　フォーム初期化
        private void Form2_Load(object sender, EventArgs e)
        {
            // Restores the title and window bounds from Class1, where FormClosed stores the
            // bounds.
            this.Text = Class1.pstrDioName;
            this.Left = Class1.pintLeft;
            this.Top = Class1.pintTop;
            this.Width = Class1.pintWidth;
            this.Height = Class1.pintHeight;
            // Directory, name, key and extension are concatenated with no separator added, unlike
            // the Path.Combine calls used for images; FormClosed builds the same name. Without the
            // file the table starts empty.
            String fileName = Class1.pstrFileDir + Class1.pstrFileName + Class1.pstrFileKey + Class1.pstrFileExp;
            if (File.Exists(fileName))
            {
                // Mono's DataGridView drops rows that arrive while its new row is pending.
                dataGridView1.AllowUserToAddRows = false;
                dataSet1.ReadXml(fileName);
                dataGridView1.AllowUserToAddRows = true;
            }
            // The mode comes from Class1.pblnDioramaExec; in display mode the build is deferred to
            // timer2, so Load returns and the form can appear before the slow cache build.
            SetFrmSize();
            progressBar1.Visible = false;
            if (Class1.pblnDioramaExec)
            {
                timer2.Enabled = true;
            }
        }
        //イベント get　フォームクローズ
        private void Form2_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saves the bounds for the next Form2_Load, then writes the whole table, including
            // edits made since Load, to the same file.
            Class1.pintLeft = this.Left;
            Class1.pintTop = this.Top;
            Class1.pintWidth = this.Width;
            Class1.pintHeight = this.Height;
            String fileName = Class1.pstrFileDir + Class1.pstrFileName + Class1.pstrFileKey + Class1.pstrFileExp;
            dataSet1.WriteXml(fileName);
        }
        //イベント get フォームリサイズ
        private void Form2_SizeChanged(object sender, EventArgs e)
        {
            // Reapplies the current mode's layout whenever the window is resized.
            SetFrmSize();
        }

        //メニュー・イベント 閉じる　押下
        private void 閉じるToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Stops the animation before closing so no tick redraws the frame during teardown.
            timer1.Enabled = false;
            this.Close();
        }
        //データエラー表示
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling this event replaces the grid's default error dialog with one naming the
            // column and row, for example when text is typed into SeqNo, PosX, PosY or Speed,
            // whose table columns are typed short.
            if (e.Exception != null)
            {
                MessageBox.Show(this, string.Format("({0}, {1}) のセルでエラーが発生しました。\n\n説明: {2}",
                    e.ColumnIndex, e.RowIndex, e.Exception.Message),
                    "エラーが発生しました", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //画像ボード再描画
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // Draws the last composed frame unscaled at the top-left corner.
            e.Graphics.DrawImage(fbmpDiorama, 0, 0, fbmpDiorama.Width, fbmpDiorama.Height);
        }



        //風景表示をメニューに呼応
        private void ジオラマ表示ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Rebuilds the caches from the current grid through timer2, so edits made in edit mode
            // show up.
            timer2.Enabled = true;
        }
        //風景編集をメニューに呼応
        private void ジオラマ定義ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Stops the animation and returns to the grid; the caches stay until the next display
            // rebuilds them.
            timer1.Enabled = false;
            Class1.pblnDioramaExec = false;
            SetFrmSize();
        }

        //ディオラマ再描画（初期イベント）
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Each tick starts a fresh transparent frame and disposes the previous one.
            fbmpDiorama.Dispose();
            fbmpDiorama = new Bitmap(Class1.pintImgWidth, Class1.pintImgHeight);
            // Layers are drawn in row order and each row's icon goes on right after its layer, so
            // later rows' layers cover earlier rows' icons.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (fblnBack[i])
                {
                    Graphics g = Graphics.FromImage(fbmpDiorama);
                    g.DrawImage(fbmpBack[i], 0, 0, fbmpBack[i].Width, fbmpBack[i].Height);
                    // Only rows with a path and at least one icon file are animated.
                    if (fintRailCnt[i] > 0 && fintObjCnt[i] > 0)
                    {
                        //パラメータを整理
                        string clockwiseStr = dataGridView1.Rows[i].Cells["Clockwise"].Value.ToString();
                        // The same direction rule as in DispDiorama: an empty cell or 右回 means
                        // clockwise.
                        Boolean blnClockwise = false;
                        if (String.IsNullOrEmpty(clockwiseStr))
                            blnClockwise = true;
                        else
                            if (clockwiseStr == "右回")
                            blnClockwise = true;
                        string clrStr = dataGridView1.Rows[i].Cells["ObjClr"].Value.ToString();
                        string speedStr = dataGridView1.Rows[i].Cells["Speed"].Value.ToString();
                        // An empty speed cell means 1; a non-empty value is parsed as an integer,
                        // and MakeObjImg raises anything below 1 to 1.
                        if (String.IsNullOrEmpty(speedStr))
                            speedStr = "1";
                        int iSpeed = Int32.Parse(speedStr);
                        Bitmap bkBase = MakeObjImg(i, fintTimeCnt, blnClockwise, clrStr, iSpeed);
                        g.DrawImage(bkBase, 0, 0, bkBase.Width, bkBase.Height);
                        bkBase.Dispose();
                    }
                    g.Dispose();
                }
            }
            //スライド量を更新
            fintTimeCnt++;
            // Invalidate queues pictureBox1_Paint to show the new frame.
            pictureBox1.Invalidate();
        }
        //ファイル名参照
        private void ファイル名参照ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the file name is stored in the current cell, and DispDiorama looks image names
            // up under Class1.pstrImgDir, so a file picked from another folder is looked for in
            // the image folder, not where it was picked.
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.FileName = "default.bmp";
            ofd.InitialDirectory = Class1.pstrImgDir;
            ofd.Filter = "画像ファイル(*.bmp)|*.bmp|すべてのファイル(*.*)|*.*";
            ofd.FilterIndex = 1;
            ofd.Title = "開くファイルを選択してください";
            ofd.RestoreDirectory = true;
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;


            if (ofd.ShowDialog() == DialogResult.OK)
            {
                dataGridView1.CurrentCell.Value = Path.GetFileName(ofd.FileName);
            }
        }
        //セルエンター　メニュー項目ファイル名参照表示設定
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The browse item is enabled only while the current cell is in one of the image-name
            // columns: BackImg, RailImg or ObjImg1 to ObjImg5.
            ファイル名参照ToolStripMenuItem.Enabled = false;
            if (dataGridView1.CurrentCell.ColumnIndex == BackImg.Index
                || dataGridView1.CurrentCell.ColumnIndex == RailImg.Index
                || dataGridView1.CurrentCell.ColumnIndex == ObjImg1.Index
                || dataGridView1.CurrentCell.ColumnIndex == ObjImg2.Index
                || dataGridView1.CurrentCell.ColumnIndex == ObjImg3.Index
                || dataGridView1.CurrentCell.ColumnIndex == ObjImg4.Index
                || dataGridView1.CurrentCell.ColumnIndex == ObjImg5.Index)
            {
                ファイル名参照ToolStripMenuItem.Enabled = true;
            }
        }
        //ディオラマ表示イベント
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Disables itself first, so the one-millisecond timer runs DispDiorama only once per
            // enable.
            timer2.Enabled = false;
            progressBar1.Visible = true;
            DispDiorama();
        }
    }
}
