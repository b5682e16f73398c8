/*
 * Prints measurement records through a PrintDialog, either as a bitmap snapshot of a DataGridView
 * or as a paginated table. For the table, Print(headers, rows) drops four columns, stores the
 * headers and rows in fields, asks for landscape A3 and hooks OnPrint, which the PrintDocument
 * then calls once per page. Each OnPrint call rebuilds the whole layout, splits rows into vertical
 * bands and columns into horizontal slices, and prints page number _pageCount of slices × bands.
 * _pageCount is the shared cursor: it is reset when a job begins and advanced after each page.
 */
using System.Drawing.Printing;
using System.Linq;
using ZALNODOR.src.application;
using ZALNODOR.src.domain.entity;
using ZALNODOR.src.infrastructure.log;
using ZALNODOR.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using DynamicData;

namespace ZALNODOR.src.domain
{
    class PrintService : IDisposable
    {
        /// <summary>
        /// Page being printed, counted from 1; OnPrint derives both the row band and the column
        /// slice from it.
        /// </summary>
        private int _pageCount;
        private PrintDocument _printDoc;
        private Font _font;
        private Font _titleFont;
        private Font _pagerFont;
        /// <summary>
        /// Set by the table Print and read by every OnPrint call.
        /// </summary>
        private MeasureDataHeader[] _headers;
        private MeasureData[] _measureList;
        /// <summary>
        /// Gap in page units between the pager text and the page bottom; it is also taken off the
        /// height left for rows.
        /// </summary>
        private int _marginBottomPager = 50;
        // Mono の印刷ではクリップ付きの枠指定だと文字が描かれないため、NoClip で枠内に描く
        private StringFormat _cellFormat = new StringFormat(StringFormat.GenericDefault) { FormatFlags = StringFormatFlags.NoClip };
        /// <summary>
        /// Kept so that the next grid print can detach the previous handler before attaching its
        /// own.
        /// </summary>
        private PrintPageEventHandler _gridPrintPage;
        public PrintService()
        {
            _printDoc = new PrintDocument();
            _font = new Font("メイリオ", 7f);
            _titleFont = new Font("メイリオ", 31f);
            _pagerFont = new Font("メイリオ", 7f);
        }
        /// <summary>
        /// Prints a snapshot of the grid as one image; each call replaces the handler attached by
        /// the call before, so the image is drawn once per page.
        /// </summary>
        public void Print(DataGridView grid, Bitmap bm)
        {
            PrintDialog printDlg = new PrintDialog();

            printDlg.Document = _printDoc;

            _printDoc.PrintPage -= _gridPrintPage;
            _gridPrintPage = (sender, e) => {
                // Runs when the page prints, so the grid is captured as it looks then, not as it
                // looked when Print was called.
                grid.DrawToBitmap(bm, new Rectangle(new Point(0, 0), new Size(grid.Width, grid.Height)));
                e.Graphics.DrawImage(bm, 10, 10);
            };
            _printDoc.PrintPage += _gridPrintPage;

            if (printDlg.ShowDialog() == DialogResult.OK)
            {
                int angle = printDlg.PrinterSettings.LandscapeAngle;
                NornerenLog.Info(string.Format("pring angle {0}", angle));
                // The orientation the user picked in the dialog is used.
                _printDoc.DefaultPageSettings.Landscape = printDlg.PrinterSettings.DefaultPageSettings.Landscape;

                _printDoc.Print();
            }
        }

        public void Print(MeasureDataHeader[] headers, MeasureData[] rows)
        {
            PrintDialog printDlg = new PrintDialog();

            // 印刷対象だけを残す.
            var list = new List<MeasureDataHeader>(headers);
            list.Remove(new[]
            {
                MeasureDataHeader.SenderEmailAddress,
                MeasureDataHeader.MeasurerPic,
                MeasureDataHeader.MeasurermentLocation,
                MeasureDataHeader.DeviceMeasurementTimes
            });
            _headers = list.ToArray();
            _measureList = rows;

            // Landscape is forced, and A3 is picked if the printer lists it, with the last A3
            // entry winning when there are several; otherwise the current paper stays.
            _printDoc.DefaultPageSettings.Landscape = true;
            foreach (PaperSize p in _printDoc.PrinterSettings.PaperSizes)
            {
                if (p.Kind == PaperKind.A3)
                {
                    _printDoc.DefaultPageSettings.PaperSize = p;
                }
            }

            printDlg.Document = _printDoc;


            // Restarts numbering at 1 for every job, so a second print on this instance does not
            // continue from the last page of the one before.
            _printDoc.BeginPrint += (sender, e) =>
            {
                _pageCount = 1;
            };

            // Detached first, so a second print on the same instance runs OnPrint once per page.
            _printDoc.PrintPage -= OnPrint;
            _printDoc.PrintPage += OnPrint;

            if (printDlg.ShowDialog() == DialogResult.OK)
            {
                _printDoc.Print();
            }
        }

        /// <summary>
        /// PrintDocument calls this once per page until HasMorePages comes back false; the layout
        /// is rebuilt from the same fields on every call, so all pages agree on widths, heights and
        /// splits.
        /// </summary>
        private void OnPrint(object sender, PrintPageEventArgs e)
        {

            // On A4 both small fonts drop to 6 points, and the old fonts are disposed first. The
            // 6-point fonts stay in the fields afterwards, because only the constructor sets 7
            // points.
            if (_printDoc.DefaultPageSettings.PaperSize.Kind == PaperKind.A4)
            {
                _font.Dispose();
                _pagerFont.Dispose();
                _font = new Font("メイリオ", 6f);
                _pagerFont = new Font("メイリオ", 6f);
            }

            Graphics g = e.Graphics;
            // For printers the Display unit is a hundredth of an inch, the same unit as
            // PageSettings.Bounds, so measured sizes and page bounds can be mixed directly.
            g.PageUnit = GraphicsUnit.Display;

            // ヘッダーの高さを取得する.
            SizeF titleStrSize = g.MeasureString("点呼記録簿", _titleFont);
            SizeF pagerStrSize = g.MeasureString("000/000", _pagerFont);
            pagerStrSize.Width = 100f;

            SizeF[] headerCellSize = new SizeF[_headers.Length];
            float headerHeight = 0;
            for (int i = 0; i < _headers.Length; i++)
            {
                SizeF size = g.MeasureString(_headers[i].PrintText(), _font);
                headerCellSize[i].Width = _headers[i].PrintWidth(_printDoc.DefaultPageSettings.PaperSize.Kind);
                // Counts the extra wrapped lines: text 250 wide in a 100-wide cell gives
                // floor(2.5) = 2, so the cell needs 3 line heights; text exactly 200 wide also
                // gets 3.
                int multiple = (int)Math.Floor(size.Width / headerCellSize[i].Width);
                float cellHeight = size.Height * (multiple + 1);
                if (headerHeight < cellHeight)
                {
                    headerHeight = cellHeight;
                }
            }
            for (int i = 0; i < _headers.Length; i++)
            {
                headerCellSize[i].Height = headerHeight;
            }


            // ヘッダーを除く行セルの高さを全行列分を配列に入れる.
            List<SizeF> rowHeights = new List<SizeF>();
            for (int i = 0; i < _measureList.Length; i++)
            {
                SizeF size = new SizeF();
                for (int c = 0; c < _headers.Length; c++)
                {
                    // Measures the wrapped height at the column's width; a row's height is the
                    // tallest of its cells, and the Width of the stored SizeF stays 0.
                    SizeF s = g.MeasureString(_measureList[i].ViewStringForPrint(_headers[c]), _font, (int)headerCellSize[c].Width);
                    if (size.Height < s.Height)
                    {
                        size.Height = s.Height;
                    }
                }
                rowHeights.Add(size);
            }

            // １ページの印刷可能な幅.
            int printableWidth = e.PageSettings.Bounds.Width - 20;
            // Usable row height is the page height less the top margin, the title with its gap,
            // the header row, and the pager with its bottom margin.
            float printableHeight = e.PageSettings.Bounds.Height - 20 - (titleStrSize.Height + 10) - headerHeight - (pagerStrSize.Height + _marginBottomPager);

            #region 行を印刷可能なように縦分割する
            // Counts how many rows go into each vertical band. With room for 100 and rows of 40,
            // 40, 40, 40, the third row overflows, which closes a band of 2 and opens a new one
            // with that row; the last row fits, giving bands [2, 2]. A single row gives [1], and
            // no rows leave the list empty.
            List<int> rowPages = new List<int>();
            int count = 0;
            int page = 0;
            float height = 0;
            for (int i = 0; i < rowHeights.Count; ++i)
            {
                //roopの最後
                if (i >= rowHeights.Count - 1)
                {
                    // Reached on the last row only; that row is added to the current page's count,
                    // or starts a page of its own when it does not fit.
                    if (count < 0)
                        break;

                    if (count > 0 && height + rowHeights[i].Height > printableHeight)
                    {
                        rowPages.Add(count);
                        count = 0;
                    }
                    rowPages.Add(count + 1);
                    break;
                }

                height += rowHeights[i].Height;
                if (height > printableHeight)
                {
                    rowPages.Add(count);

                    page++;

                    //次のページの行数のカウント
                    count = 1;
                    height = rowHeights[i].Height;
                }
                else
                {
                    count++;
                }
            }
            #endregion

            // 横列の印刷可能な分割数.
            List<int> headerPages = new List<int>();
            // Columns are packed greedily into slices by integer width; with room for 1000 and
            // widths 400, 400, 300, 200, the slices come out as [2, 2].
            int width = 0;
            int headerCount = 0;
            for (int i = 0; i < headerCellSize.Length; i++)
            {
                if (width + (int)headerCellSize[i].Width > printableWidth)
                {
                    width = (int)headerCellSize[i].Width;
                    headerPages.Add(headerCount);
                    headerCount = 1;
                }
                else
                {
                    width += (int)headerCellSize[i].Width;
                    headerCount++;
                }
                // The last slice is added whether or not its last column started it.
                if (i == headerCellSize.Length - 1)
                {
                    headerPages.Add(headerCount);
                }
            }

            // Example: 2 column slices and 2 row bands give 4 pages.
            int maxPageCount = headerPages.Count * rowPages.Count;

            // Reached on the first call when there are no rows or no headers, because the total is
            // then 0; the page is left blank.
            if (maxPageCount < _pageCount)
            {
                e.HasMorePages = false;

                return;
            }

            // Pages run across the slices first: with 2 slices, page 3 gives row band 1 and column
            // slice 0.
            int rowPage = (_pageCount - 1) / headerPages.Count;
            int printedRowCount = 0;

            Pen p = new Pen(Brushes.Black);

            // タイトルの位置はあとから計算したので、一時変数で機能を分離.
            int x = 10;
            int y = 10;
            // タイトルを書く
            g.DrawLine(p, x, titleStrSize.Height + y, x + (300), titleStrSize.Height + y);
            g.DrawString("点呼記録簿", _titleFont, Brushes.Black, x + 300 + 10, y);
            g.DrawRectangle(p, new Rectangle(new Point(headerCellSize.Sum(s => (int)s.Width) - 10 - ((int)titleStrSize.Height * 2) - 10, y), new Size((int)titleStrSize.Height, (int)titleStrSize.Height)));
            g.DrawRectangle(p, new Rectangle(new Point(headerCellSize.Sum(s => (int)s.Width) - 10 - ((int)titleStrSize.Height), y), new Size((int)titleStrSize.Height, (int)titleStrSize.Height)));
            y = y + (int)Math.Floor(titleStrSize.Height + 10);


            // Which column slice this page prints, and the first column of that slice.
            int headerPage = (_pageCount - 1) % headerPages.Count;
            // 横列の印刷すべき座標を計算.
            int firstColumn = 0;
            // Adds up the sizes of the slices before this one; with slices [2, 2], slice 1 starts
            // at column 2.
            for (int i = 0; i < headerPage; i++)
            {
                firstColumn += headerPages[i];
            }
            for (int i = firstColumn; i < firstColumn + headerPages[headerPage]; i++)
            {
                if ((int)headerCellSize[i].Height != 0)
                {
                    Rectangle rect = new Rectangle(new Point(x, y), new Size((int)headerCellSize[i].Width, (int)headerCellSize[i].Height));
                    g.DrawRectangle(p, rect);
                    g.DrawString(_headers[i].PrintText(), _font, Brushes.Black, rect, _cellFormat);
                    x += (int)headerCellSize[i].Width;
                }
            }

            y = y + (int)headerCellSize[0].Height;
            // 列挙する行を宣言
            int firstRow = 0;
            // Works the same way for rows: the first row of this band is the total of all earlier
            // bands.
            for (int i = 0; i < rowPage; i++)
            {
                firstRow += rowPages[i];
            }
            for (int i = firstRow; i < _measureList.Length; i++)
            {
                x = 10;
                // 印刷するヘッダーの列行で印刷可能な行数を更新したら跳ぶ.
                if (printedRowCount >= rowPages[rowPage])
                {
                    break;
                }
                #region 行を印刷
                for (int f = firstColumn; f < firstColumn + headerPages[headerPage]; f++)
                {
                    Rectangle rect = new Rectangle(new Point(x, y), new Size((int)headerCellSize[f].Width, (int)rowHeights[i].Height));
                    g.DrawRectangle(p, rect);
                    string str = _measureList[i].ViewStringForPrint(_headers[f]);
                    g.DrawString(str, _font, Brushes.Black, rect, _cellFormat);
                    x += (int)headerCellSize[f].Width;
                }
                #endregion
                // ページごとに印刷された行数を取得.
                printedRowCount++;
                y = y + (int)rowHeights[i].Height;
            }
            p.Dispose();

            // ページャーの印刷位置.
            Rectangle pagerRc = new Rectangle(new Point(
                e.PageSettings.Bounds.Width - (int)pagerStrSize.Width,
                e.PageSettings.Bounds.Height - _marginBottomPager - (int)pagerStrSize.Height),
                new Size(
                    (int)pagerStrSize.Width,
                    (int)pagerStrSize.Height)
                );

            // The pager rectangle is 100 wide in the bottom-right corner, with its bottom edge
            // _marginBottomPager above the page bottom; the text reads like "3/4".
            g.DrawString(string.Format("{0}/{1}", _pageCount, maxPageCount), _pagerFont, Brushes.Black, pagerRc);

            // 残りページがあるかどうかの判定
            Console.WriteLine(string.Format("{0} / {1}", _pageCount, maxPageCount));
            // Advances the cursor; with 4 pages, the call for page 4 sets _pageCount to 5 and ends
            // the job.
            e.HasMorePages = ++_pageCount <= maxPageCount;

            Console.WriteLine(string.Format("HasMorePage:{0}", e.HasMorePages));
        }

        public void Dispose()
        {
            _printDoc?.Dispose();
            _font?.Dispose();
            _titleFont?.Dispose();
            _pagerFont?.Dispose();
            _cellFormat?.Dispose();
        }
    }
}
