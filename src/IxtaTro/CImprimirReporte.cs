/*
 * Lays out a printed report on a GDI+ Graphics surface by moving a pen position, CurrentX and
 * CurrentY, inside margins kept in datosPagina. CrearReporte copies the printer's default page
 * settings onto the dialog's document and builds an instance with 1.5 cm margins, which the
 * constructor converts to hundredths of an inch. The bool drawing methods draw at the pen and then
 * advance it. When the pen passes the bottom margin they reset Y to the top and return true, so
 * the caller knows to start a new page. ImprimirDataGridView fills one page with a grid and
 * returns the next row index, so a later call can continue the table.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace IxtaTro
{
    class CImprimirReporte
    {
        /// <summary>
        /// Page geometry in hundredths of an inch: the margin on each side, the full page size, the
        /// printable area between the margins, and the pen position that the printing methods
        /// advance.
        /// </summary>
        public struct CPagina
        {
            public float MargenX1;
            public float MargenX2;
            public float MargenY1;
            public float MargenY2;
            public float AnchoPagina;
            public float AltoPagina;
            /// <summary>
            /// Printable area between the margins, computed once in the constructor;
            /// ImprimirDataGridView scales its columns to AnchoAreaImpresion.
            /// </summary>
            public float AnchoAreaImpresion;
            public float AltoAreaImpresion;
            /// <summary>
            /// Pen position for the next draw; methods reset CurrentX to the left margin after a
            /// full line, and reset CurrentY to MargenY1 once it passes AltoPagina − MargenY2.
            /// </summary>
            public float CurrentX;
            public float CurrentY;
        }
        /// <summary>
        /// A struct field, so the methods update it in place, while a caller reading datosPagina
        /// gets a copy that does not follow later moves.
        /// </summary>
        public CPagina datosPagina;
        /// <summary>
        /// Current font used by every draw and measure; the other five fields are presets that the
        /// poner... methods copy into it.
        /// </summary>
        public Font font;
        public Font fontTitle;
        public Font fontSubtitle;
        public Font fontSmall;
        public Font fontNormal;
        public Font fontHighlight;

        /// <summary>
        /// Dereferences dialogo.Document, so it must be set. The printer's default page settings
        /// are copied onto the document, so printing uses the same page the layout is computed
        /// from. The report is sized from their Bounds, given by PageSettings in hundredths of an
        /// inch, with 1.5 cm on every side.
        /// </summary>
        public static CImprimirReporte CrearReporte(PrintDialog dialogo, 
            Font fuente, string Titulo)
        {
            dialogo.Document.DefaultPageSettings = dialogo.PrinterSettings.DefaultPageSettings;
            dialogo.Document.DocumentName = Titulo;
            return new CImprimirReporte(dialogo.PrinterSettings.DefaultPageSettings.Bounds.Width,
                dialogo.PrinterSettings.DefaultPageSettings.Bounds.Height,
                1.5f, 1.5f, 1.5f, 1.5f, fuente);
        }

        public CImprimirReporte(float anchopagina, float altopagina,
            float margenx1, float margeny1, float margenx2, float margeny2, Font f)
        {
            datosPagina = new CPagina();
            datosPagina.AnchoPagina = anchopagina;
            datosPagina.AltoPagina = altopagina;

            // Margins arrive in centimetres and become hundredths of an inch: 1.5 cm gives 100 ×
            // 1.5 / 2.54 ≈ 59.06.
            datosPagina.MargenX1 = (100.0f) * margenx1 / 2.54f;
            datosPagina.MargenY1 = (100.0f) * margeny1 / 2.54f;
            datosPagina.MargenX2 = (100.0f) * margenx2 / 2.54f;
            datosPagina.MargenY2 = (100.0f) * margeny2 / 2.54f;

            // On a page 850 wide with both side margins at 59.06, the printable width is 850 −
            // 118.11 ≈ 731.89.
            datosPagina.AnchoAreaImpresion = (anchopagina - datosPagina.MargenX1 - datosPagina.MargenX2);
            datosPagina.AltoAreaImpresion = (altopagina - datosPagina.MargenY1 - datosPagina.MargenY2);

            datosPagina.CurrentX = datosPagina.MargenX1;
            datosPagina.CurrentY = datosPagina.MargenY1;
            // Margins that add up to exactly the page size pass this test and give a zero
            // printable area; only a negative area throws.
            if ((datosPagina.AltoAreaImpresion < 0) || (datosPagina.AnchoAreaImpresion < 0))
                throw new ArgumentException("Valores incorrectos de márgenes y tamaño de página");

            // All six slots start as the same font, so callers must assign fontTitle and the
            // others after construction for headings to look different.
            font = f;
            fontTitle = f;
            fontSmall = f;
            fontSubtitle = f;
            fontNormal = f;
            fontHighlight = f;
        }

        /// <summary>
        /// Swaps only the current font and leaves the presets untouched, so a later poner... call
        /// can restore one of them.
        /// </summary>
        public void CambiarFuente(Font f)
        {
            font = f;
        }
        public void ponerFuenteTitulo()
        {
            CambiarFuente(fontTitle);
        }
        public void ponerFuenteSubtitulo()
        {
            CambiarFuente(fontSubtitle);
        }
        public void ponerFuenteNormal()
        {
            CambiarFuente(fontNormal);
        }
        public void ponerFuenteChica()
        {
            CambiarFuente(fontSmall);
        }
        public void ponerFuenteResaltado()
        {
            CambiarFuente(fontHighlight);
        }
        /// <summary>
        /// Draws s at the pen, then moves to the start of the next line by the measured text
        /// height. The bottom test comes after drawing, so the line that crosses AltoPagina −
        /// MargenY2 is already on this page. True means Y went back to the top margin and the
        /// caller should begin a new page.
        /// </summary>
        public bool ImprimirRenglonYCambiarPagina(string s, Graphics g)
        {
            g.DrawString(s, font, System.Drawing.Brushes.Black,
                new PointF(datosPagina.CurrentX, datosPagina.CurrentY));
            datosPagina.CurrentX = datosPagina.MargenX1;

            SizeF texto_size = g.MeasureString(s, font);
            datosPagina.CurrentY += texto_size.Height;

            if (datosPagina.CurrentY > datosPagina.AltoPagina - datosPagina.MargenY2)
            {
                datosPagina.CurrentY = datosPagina.MargenY1;
                return true;
            }

            return false;
        }
        /// <summary>
        /// Same line advance and page test as the overload above, but the text is aligned in the
        /// width left on the line. With CurrentX at the left margin and Center, the text is centred
        /// between the margins.
        /// </summary>
        public bool ImprimirRenglonYCambiarPagina(string s, Graphics g, StringAlignment alineacion)
        {
            StringFormat formato = new StringFormat();
            SizeF texto_size = g.MeasureString(s, font);

            formato.Alignment = alineacion;

            // The text is aligned inside a box that runs from CurrentX to the right margin.
            g.DrawString(s, font, System.Drawing.Brushes.Black,
                new RectangleF( datosPagina.CurrentX, datosPagina.CurrentY,
                    datosPagina.AnchoPagina - datosPagina.MargenX2 - datosPagina.CurrentX,
                    texto_size.Height), formato);
            // StringFormat is disposable and is released once DrawString has used it.
            formato.Dispose();
            datosPagina.CurrentX = datosPagina.MargenX1;
            datosPagina.CurrentY += texto_size.Height;

            if (datosPagina.CurrentY > datosPagina.AltoPagina - datosPagina.MargenY2)
            {
                datosPagina.CurrentY = datosPagina.MargenY1;
                return true;
            }

            return false;
        }
        /// <summary>
        /// Rules a line from the pen to the right margin, then moves down a fixed 2 units, about
        /// half a millimetre, whatever the font.
        /// </summary>
        public bool ImprimirLineaHorizontalYCambiarPagina(Graphics g)
        {
            g.DrawLine(System.Drawing.Pens.Black,
                datosPagina.CurrentX, datosPagina.CurrentY,
                datosPagina.AnchoPagina - datosPagina.MargenX2, datosPagina.CurrentY);
            datosPagina.CurrentX = datosPagina.MargenX1;
            datosPagina.CurrentY += 2;

            if (datosPagina.CurrentY > datosPagina.AltoPagina - datosPagina.MargenY2)
            {
                datosPagina.CurrentY = datosPagina.MargenY1;
                return true;
            }

            return false;
        }
        /// <summary>
        /// Moves down by the height s would take in the current font without drawing it, leaving a
        /// blank gap that matches a line of text.
        /// </summary>
        public bool BajarRenglonAltoTextoYCambiarPagina(string s, Graphics g)
        {
            SizeF texto_size = g.MeasureString(s, font);
            datosPagina.CurrentX = datosPagina.MargenX1;
            datosPagina.CurrentY += texto_size.Height;

            if (datosPagina.CurrentY > datosPagina.AltoPagina - datosPagina.MargenY2)
            {
                datosPagina.CurrentY = datosPagina.MargenY1;
                return true;
            }

            return false;
        }
        /// <summary>
        /// Moves down a distance given in centimetres: 0.5 cm becomes 100 × 0.5 / 2.54 ≈ 19.69
        /// units.
        /// </summary>
        public bool BajarRenglonYCambiarPagina(float cm_bajar)
        {
            datosPagina.CurrentX = datosPagina.MargenX1;
            datosPagina.CurrentY += (100.0f) * cm_bajar / 2.54f;

            if (datosPagina.CurrentY > datosPagina.AltoPagina - datosPagina.MargenY2)
            {
                datosPagina.CurrentY = datosPagina.MargenY1;
                return true;
            }

            return false;
        }
        /// <summary>
        /// Draws s in a cell of the given width at the pen, then moves right by that width. The
        /// cell that crosses the right margin is still drawn at full width, and only then does the
        /// pen go to the next line. That one cell's text height sets the line advance.
        /// </summary>
        public bool ImprimirColumnaYCambiarPagina(string s, Graphics g, float ancho_columna_cm)
        {
            SizeF texto_size = g.MeasureString(s, font);
            // The parameter is reused to hold the width in hundredths of an inch, not centimetres.
            ancho_columna_cm = (100.0f) * ancho_columna_cm/ 2.54f;

            g.DrawString(s, font, System.Drawing.Brushes.Black,
                new RectangleF(datosPagina.CurrentX, datosPagina.CurrentY,
                    ancho_columna_cm, texto_size.Height));

            datosPagina.CurrentX += ancho_columna_cm;

            if (datosPagina.CurrentX > datosPagina.AnchoPagina - datosPagina.MargenX2)
            {
                datosPagina.CurrentY += texto_size.Height;
                datosPagina.CurrentX = datosPagina.MargenX1;
            }
            if (datosPagina.CurrentY > datosPagina.AltoPagina - datosPagina.MargenY2)
            {
                datosPagina.CurrentY = datosPagina.MargenY1;
                return true;
            }

            return false;
        }
        /// <summary>
        /// Aligned variant that clips the last cell at the right margin and wraps to an indented
        /// start. With 59.06 margins on a page 850 wide, CurrentX 700 and a 3 cm column (118.11)
        /// would end at 818.11, past 790.94. The width therefore becomes 91.94, CurrentX lands at
        /// 791.94, and the pen wraps.
        /// </summary>
        public bool ImprimirColumnaYCambiarPagina(string s, Graphics g, float ancho_columna_cm, StringAlignment alineacion)
        {
            SizeF texto_size = g.MeasureString(s, font);
            ancho_columna_cm = (100.0f) * ancho_columna_cm / 2.54f;
            StringFormat formato = new StringFormat();
            formato.Alignment = alineacion;

            if (datosPagina.CurrentX + ancho_columna_cm > datosPagina.AnchoPagina - datosPagina.MargenX2)
            {
                // The column ends at the right margin; the one unit past it makes the check below
                // start a new line.
                ancho_columna_cm = datosPagina.AnchoPagina - datosPagina.MargenX2 - datosPagina.CurrentX + 1;
            }

            g.DrawString(s, font, System.Drawing.Brushes.Black,
                new RectangleF(datosPagina.CurrentX, datosPagina.CurrentY,
                    ancho_columna_cm, texto_size.Height), formato);
            formato.Dispose();

            datosPagina.CurrentX += ancho_columna_cm;

            if (datosPagina.CurrentX > datosPagina.AnchoPagina - datosPagina.MargenX2)
            {
                datosPagina.CurrentY += texto_size.Height;
                // Wrapped lines start one eighth of the left margin further right than the first
                // overload: 59.06 + 7.38 ≈ 66.44 with 1.5 cm margins.
                datosPagina.CurrentX = datosPagina.MargenX1 + datosPagina.MargenX1 / 8.0f;
            }
            if (datosPagina.CurrentY > datosPagina.AltoPagina - datosPagina.MargenY2)
            {
                datosPagina.CurrentY = datosPagina.MargenY1;
                return true;
            }

            return false;
        }
        /// <summary>
        /// Prints from rengloninicial with grid lines and without any titles.
        /// </summary>
        public int ImprimirDataGridView(Graphics g, DataGridView dgrid, int rengloninicial)
        {
            return ImprimirDataGridView(g, dgrid, rengloninicial, true, "", "", "");
        }
        /// <summary>
        /// Lays out one page of the grid and returns the index of the first row not printed. A
        /// result equal to Rows.Count means the grid is done; passing any other value back as
        /// rengloninicial continues on the next page. The title and subtitle appear only on a call
        /// that starts at row 0, while TituloPagina repeats on every call.
        /// </summary>
        public int ImprimirDataGridView(Graphics g, DataGridView dgrid, int rengloninicial,
            bool Cuadricula, string Titulo, string Subtitulo, string TituloPagina)
        {
            int ncols = dgrid.Columns.Count;
            float[] columnas = new float[ncols];
            float anchototaldgrid = 0.0f;
            string s;
            SizeF texto_size;
            float altomax;
            StringFormat formato = new StringFormat();

            int i;
            float initialy, y1, y2;
            bool reescribir_margen = false;

            // Each call starts at the top margin, wherever earlier calls left the pen, so each
            // call lays out a fresh page.
            datosPagina.CurrentY = datosPagina.MargenY1;

            if (rengloninicial == 0 && Titulo != "")
            {
                ponerFuenteTitulo();
                datosPagina.CurrentX = datosPagina.MargenX1;
                // CurrentX is set first because the centring box runs from CurrentX to the right
                // margin; the page-break result is ignored here.
                ImprimirRenglonYCambiarPagina(Titulo, g, StringAlignment.Center);
                reescribir_margen = true;
            }

            if (rengloninicial == 0 && Subtitulo != "")
            {
                ponerFuenteSubtitulo();
                datosPagina.CurrentX = datosPagina.MargenX1;
                ImprimirRenglonYCambiarPagina(Subtitulo, g, StringAlignment.Center);
                reescribir_margen = true;
            }

            // A 10-unit gap follows the title block only when a title or subtitle was printed.
            if (reescribir_margen) datosPagina.CurrentY += 10;

            if (TituloPagina != "")
            {
                ponerFuenteResaltado();
                datosPagina.CurrentX = datosPagina.MargenX1;
                ImprimirRenglonYCambiarPagina(TituloPagina, g);
                datosPagina.CurrentY += 10;
            }

            for (i = 0; i < ncols; i++)
                anchototaldgrid += dgrid.Columns[i].Width;
            for (i = 0; i < ncols; i++)
            {
                // Grid widths are scaled in proportion to fill the printable width: widths 100,
                // 200 and 100 (total 400) on 731.89 give about 182.97, 365.94 and 182.97.
                columnas[i] = dgrid.Columns[i].Width * datosPagina.AnchoAreaImpresion / anchototaldgrid;
            }

            // y1 keeps the top rule, so vertical grid lines can later run from it down to y2, the
            // bottom of the last row printed; if no row prints, y2 stays equal to y1.
            y1 = y2 = initialy = datosPagina.CurrentY;
            g.DrawLine(System.Drawing.Pens.Black, datosPagina.MargenX1, datosPagina.CurrentY,
                datosPagina.MargenX1 + datosPagina.AnchoAreaImpresion, datosPagina.CurrentY);
            datosPagina.CurrentY += 4;

            //ponemos el encabezado
            ponerFuenteResaltado();
            datosPagina.CurrentX = datosPagina.MargenX1;
            altomax = 0;
            for (i = 0; i < ncols; i++)
            {
                s = dgrid.Columns[i].HeaderText;
                // Headers follow the column's cell style, and only its horizontal part is used.
                // Because formato is shared across columns, an alignment no case matches, such as
                // NotSet, keeps the previous column's setting, or Near for the first column.
                switch (dgrid.Columns[i].DefaultCellStyle.Alignment)
                {
                    case DataGridViewContentAlignment.TopCenter:
                    case DataGridViewContentAlignment.MiddleCenter:
                    case DataGridViewContentAlignment.BottomCenter:
                        formato.Alignment = StringAlignment.Center; break;
                    case DataGridViewContentAlignment.TopLeft:
                    case DataGridViewContentAlignment.MiddleLeft:
                    case DataGridViewContentAlignment.BottomLeft:
                        formato.Alignment = StringAlignment.Near; break;
                    case DataGridViewContentAlignment.TopRight:
                    case DataGridViewContentAlignment.MiddleRight:
                    case DataGridViewContentAlignment.BottomRight:
                        formato.Alignment = StringAlignment.Far; break;
                }
                // Measured with the column width as a limit, so a wrapping header raises altomax
                // and the whole header row takes the tallest height.
                texto_size = g.MeasureString(s, font, (int)columnas[i], formato);
                if (texto_size.Height > altomax) altomax = texto_size.Height;

                g.DrawString(s, font, System.Drawing.Brushes.Black,
                    new RectangleF(datosPagina.CurrentX, datosPagina.CurrentY, columnas[i], texto_size.Height),
                        formato);
                datosPagina.CurrentX += columnas[i];
            }

            datosPagina.CurrentY += altomax;
            g.DrawLine(System.Drawing.Pens.Black, datosPagina.MargenX1, datosPagina.CurrentY,
                datosPagina.MargenX1 + datosPagina.AnchoAreaImpresion, datosPagina.CurrentY);
            datosPagina.CurrentY += 4;

            //ponemos el contenido
            i = rengloninicial;
            ponerFuenteNormal();
            // The test runs before a row is drawn, so a row that starts at or above the bottom
            // limit (MargenY1 + AltoAreaImpresion, equal to AltoPagina − MargenY2) is printed
            // whole even if it runs past it.
            while (datosPagina.CurrentY <= datosPagina.MargenY1 + datosPagina.AltoAreaImpresion &&
                i < dgrid.Rows.Count && dgrid.Rows.Count > 0)
            {

                datosPagina.CurrentX = datosPagina.MargenX1;
                altomax = 0;
                for (int j = 0; j < ncols; j++)
                {
                    // Uses the grid's formatted text, so cell formats such as number patterns
                    // carry into the print; surrounding spaces are trimmed.
                    s = dgrid.Rows[i].Cells[j].FormattedValue.ToString().Trim();
                    switch (dgrid.Columns[j].DefaultCellStyle.Alignment)
                    {
                        case DataGridViewContentAlignment.TopCenter:
                        case DataGridViewContentAlignment.MiddleCenter:
                        case DataGridViewContentAlignment.BottomCenter:
                            formato.Alignment = StringAlignment.Center; break;
                        case DataGridViewContentAlignment.TopLeft:
                        case DataGridViewContentAlignment.MiddleLeft:
                        case DataGridViewContentAlignment.BottomLeft:
                            formato.Alignment = StringAlignment.Near; break;
                        case DataGridViewContentAlignment.TopRight:
                        case DataGridViewContentAlignment.MiddleRight:
                        case DataGridViewContentAlignment.BottomRight:
                            formato.Alignment = StringAlignment.Far; break;
                    }

                    // Measured without a width limit, so the cell height is that of the unwrapped
                    // text, and text too wide for its column is confined to a cell that tall.
                    texto_size = g.MeasureString(s, font);
                    if (texto_size.Height > altomax) altomax = texto_size.Height;

                    g.DrawString(s, font, System.Drawing.Brushes.Black,
                        new RectangleF(datosPagina.CurrentX, datosPagina.CurrentY, columnas[j], texto_size.Height),
                            formato);
                    datosPagina.CurrentX += columnas[j];
                }
                // The row advances by its tallest cell.
                datosPagina.CurrentY += altomax;
                y2 = datosPagina.CurrentY;

                if (Cuadricula)
                {
                    g.DrawLine(System.Drawing.Pens.Gray, datosPagina.MargenX1, datosPagina.CurrentY,
                        datosPagina.AnchoPagina - datosPagina.MargenX2, datosPagina.CurrentY);
                }
                //la última línea en otro color
                if (i == dgrid.Rows.Count - 1)
                {
                    // Drawn after the gray rule, so the table's final row is closed by a black
                    // line over it.
                    g.DrawLine(System.Drawing.Pens.Black, datosPagina.MargenX1, datosPagina.CurrentY,
                        datosPagina.AnchoPagina - datosPagina.MargenX2, datosPagina.CurrentY);
                }
                i++;
            }
            // Vertical lines sit at each column's left edge, plus one at the right margin, and run
            // from the top rule to the last row drawn on this page.
            if (Cuadricula)
            {
                datosPagina.CurrentX = datosPagina.MargenX1;
                for (int j = 0; j < ncols; j++)
                {
                    g.DrawLine(System.Drawing.Pens.Gray, datosPagina.CurrentX, y1, datosPagina.CurrentX, y2);
                    datosPagina.CurrentX += columnas[j];
                }
                g.DrawLine(System.Drawing.Pens.Gray, datosPagina.AnchoPagina - datosPagina.MargenX2, y1, datosPagina.AnchoPagina - datosPagina.MargenX2, y2);
            }
            formato.Dispose();
            // i equals Rows.Count when every remaining row fit; otherwise it is the first row that
            // did not start above the bottom limit.
            return i;
        }
    }
}
