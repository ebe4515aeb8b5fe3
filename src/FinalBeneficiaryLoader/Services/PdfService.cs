/*
 * Builds a PDF report of one processing run with iTextSharp and lets the user save it.
 * ExportarDatosPdf writes a temporary A4 file next to the running assembly and adds a two-row
 * header with the title and report date. It then adds three numbered four-column tables: created
 * entities, created beneficiaries and failed entities. inserted and notInserted flatten the entity
 * lists into name and folio rows by switching on LegalEntityType and casting to the matching
 * class. After the document closes, a save dialog copies the file to the chosen path and deletes
 * the temporary one.
 */
using FinalBeneficiaryLoader.Models;
using FinalBeneficiaryLoader.Models.LegalEntities;
using iTextSharp.text;
using iTextSharp.text.html;
using iTextSharp.text.pdf;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using Font = iTextSharp.text.Font;
using Rectangle = iTextSharp.text.Rectangle;

namespace FinalBeneficiaryLoader.Services
{
    /// <summary>
    /// Holds no state; each export call builds its own document, fonts and tables.
    /// </summary>
    public class PdfService
    {
        public PdfService() { }

        /// <summary>
        /// All three lists must be non-null, because each is walked with foreach, and every error
        /// entry needs a non-null LegalEntity. An empty list still yields its title and a table
        /// with only the header row. The method blocks on a modal save dialog at the end.
        /// </summary>
        public void ExportarDatosPdf(List<BaseLegalEntity> createdOk, List<ErrorLegalEntity> errors, List<InsertedBeneficiary> createdBeneficiaries)
        {
            // Crear Archivo PDF
            string nombreArchivo = "Procesado_" + DateTime.UtcNow.ToBinary().ToString() + ".pdf";
            string desktopPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase); // Carpeta del ensamblado
            // The file name carries DateTime.UtcNow.ToBinary(), a 64-bit integer that changes
            // every tick, so successive reports get distinct names.
            string filePath = Path.Combine(desktopPath, nombreArchivo); // Combina la carpeta con el archivo
            // Strips the URI prefix, turning file:\C:\app\Procesado_N.pdf into
            // C:\app\Procesado_N.pdf.
            filePath = filePath.Replace(@"file:\", ""); // quita el prefijo "file:\" del path

            // 10pt margins on every side; A4 is 595 by 842pt, which leaves about 575pt of width
            // for the tables.
            Document doc = new Document(PageSize.A4, 10f, 10f, 10f, 10f);
            // The writer must be attached before doc.Open, and the FileStream stays open until
            // doc.Close.
            PdfWriter pw = PdfWriter.GetInstance(doc, new FileStream(filePath, FileMode.OpenOrCreate));

            // This 12pt bold font is used only for "Reporte del Proceso"; the variable is
            // reassigned later to 14pt for the section headings.
            Font fuenteTitulo1 = FontFactory.GetFont("Arial", 12, Font.BOLD);

            Font fuenteSubTitulo = FontFactory.GetFont("Arial", 8, Font.BOLD);
            var fuenteSubContenido = FontFactory.GetFont("Arial", 8, Font.NORMAL);

            // Light grey fill for the header row of each of the three tables.
            BaseColor colorContenido = WebColors.GetRgbColor("#EEEEEE");

            // Page rectangle kept for positioning the footer drawing at the end.
            Rectangle page = pw.PageSize;

            // Content can only be added after Open; the tables below are still built first and
            // placed by the doc.Add calls that follow.
            doc.Open();

            
            // Relative widths 100/320/100 out of 520 give columns of about 19%, 62% and 19% of the
            // full width.
            PdfPTable headerTable = new PdfPTable(3);
            headerTable.HorizontalAlignment = Element.ALIGN_LEFT;
            headerTable.WidthPercentage = 100;
            headerTable.SetWidths(new float[] { 100f, 320f, 100f});
            // DefaultCell applies only to cells added from strings or phrases, such as
            // innerTable.AddCell("") below, not to explicit PdfPCell objects.
            headerTable.DefaultCell.Border = 0;

            
            // Border 0 clears all sides, and setting BorderWidthBottom afterwards turns the bottom
            // side back on. Each header cell therefore shows only a 1pt black underline, and side
            // by side they form one rule across the page.
            PdfPCell headerCellSignal = new PdfPCell();
            headerCellSignal.Border = 0; // Sin borde
            headerCellSignal.BorderColorBottom = new BaseColor(Color.Black);
            headerCellSignal.BorderWidthBottom = 1;
            headerTable.AddCell(headerCellSignal);

            // Second empty, underlined cell; it fills the wide middle column.
            PdfPCell headerCellLogo = new PdfPCell();
            headerCellLogo.Border = 0; // Sin borde
            headerCellLogo.BorderColorBottom = new BaseColor(Color.Black);
            headerCellLogo.BorderWidthBottom = 1;
            headerTable.AddCell(headerCellLogo);

            // Nested one-column table so the title and a blank line stack inside one cell. Cells
            // fill left to right, so this ends up in the narrow right-hand column.
            PdfPTable innerTable = new PdfPTable(1);
            innerTable.DefaultCell.Border = 0; // Sin borde
            PdfPCell innerCell1 = new PdfPCell(new Phrase($"Reporte del Proceso", fuenteTitulo1));
            innerCell1.Border = 0;
            innerTable.AddCell(innerCell1);
            // Adds an empty row under the title, using innerTable's borderless DefaultCell.
            innerTable.AddCell("");
            // Wrapping the nested table in a cell lets it carry the same bottom underline as its
            // two neighbours, completing the rule.
            PdfPCell headerInnerCell = new PdfPCell(innerTable);
            headerInnerCell.Border = 0; // Sin borde
            headerInnerCell.BorderColorBottom = new BaseColor(Color.Black);
            headerInnerCell.BorderWidthBottom = 1;
            headerInnerCell.Rowspan = 5;
            headerInnerCell.PaddingBottom = 10;
            headerTable.AddCell(headerInnerCell);


            // Second header row, with the same widths as headerTable so its columns line up with
            // the first row.
            PdfPTable headerTable2 = new PdfPTable(3);
            headerTable2.HorizontalAlignment = Element.ALIGN_LEFT;
            headerTable2.WidthPercentage = 100;
            headerTable2.SetWidths(new float[] { 100f, 320f, 100f });
            headerTable2.DefaultCell.Border = 0;
            

            // Left column of the second row is an empty nested table, so that column stays blank.
            PdfPTable bossInfoTable = new PdfPTable(1);
            bossInfoTable.DefaultCell.Border = 0; // Sin borde
            bossInfoTable.AddCell("");
            PdfPCell headerBossInfoCell = new PdfPCell(bossInfoTable);
            headerBossInfoCell.Border = 0; // Sin borde
            headerBossInfoCell.Rowspan = 5;
            headerBossInfoCell.PaddingBottom = 10;
            headerTable2.AddCell(headerBossInfoCell);

            // Blank middle column keeps the date in the right column, under the title.
            PdfPCell headerCellEmpty = new PdfPCell(); 
            headerCellEmpty.Border = 0; // Sin borde
            headerTable2.AddCell(headerCellEmpty);

            PdfPTable dateTable = new PdfPTable(1);
            dateTable.DefaultCell.Border = 0; // Sin borde
            // The date uses local DateTime.Now in the current culture's short format, while the
            // file name uses UTC ticks.
            PdfPCell date1 = new PdfPCell(new Phrase("Fecha del reporte: " + DateTime.Now.ToShortDateString(), fuenteSubContenido));
            date1.Border = 0;
            dateTable.AddCell(date1);
            dateTable.AddCell("");
            PdfPCell headerDateInfoCell = new PdfPCell(dateTable);
            headerDateInfoCell.Border = 0; // Sin borde
            headerDateInfoCell.Rowspan = 5;
            headerDateInfoCell.PaddingBottom = 10;
            headerTable2.AddCell(headerDateInfoCell);

            doc.Add(headerTable);

            // Adds 10pt of space between the two header tables; it is set before Add so it takes
            // effect.
            headerTable2.SpacingBefore = 10;
            doc.Add(headerTable2);


            // Relative widths 5/25/20/25 out of 75 give about 7%, 33%, 27% and 33%. The same
            // layout is repeated for body2 and body3 so the three tables look alike.
            PdfPTable body = new PdfPTable(4); //numero de columnas
            body.HorizontalAlignment = Element.ALIGN_LEFT;
            body.WidthPercentage = 100;
            body.SetWidths(new float[] { 5f, 25f, 20f , 25f });
            body.SpacingAfter = 40;
            // 15 is the sum of the top, bottom, left and right flags (a full box). It affects only
            // cells added from text, while every cell here is an explicit PdfPCell.
            body.DefaultCell.Border = 15;

            // Header cells keep PdfPCell's own default full border and add the grey fill and
            // centred text.
            PdfPCell cell = new PdfPCell(new Phrase("NO", fuenteSubTitulo));
            cell.BackgroundColor = colorContenido;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            body.AddCell(cell);

            PdfPCell cell2 = new PdfPCell(new Phrase("Nombre", fuenteSubTitulo));
            cell2.BackgroundColor = colorContenido;
            cell2.HorizontalAlignment = Element.ALIGN_CENTER;
            body.AddCell(cell2);

            PdfPCell cell3 = new PdfPCell(new Phrase("Folio", fuenteSubTitulo));
            cell3.BackgroundColor = colorContenido;
            cell3.HorizontalAlignment = Element.ALIGN_CENTER;
            body.AddCell(cell3);

            PdfPCell cell4 = new PdfPCell(new Phrase("Errores", fuenteSubTitulo));
            cell4.BackgroundColor = colorContenido;
            cell4.HorizontalAlignment = Element.ALIGN_CENTER;
            body.AddCell(cell4);

            // Row counter gives 1-based numbers in the first column; it is reset to 0 before each
            // later table.
            int count = 0;
            // inserted skips entities whose LegalEntityType matches none of its cases, so the
            // numbering counts only the rows actually listed.
            var ok = inserted(createdOk);
            foreach (var ins in ok)
            {
                count = count + 1;

                var headerCellC = new PdfPCell(new Phrase(count.ToString(), fuenteSubContenido));
                headerCellC.HorizontalAlignment = Element.ALIGN_CENTER;
                headerCellC.PaddingLeft = 10;
                // Data cells keep only their left and right sides, so the columns are divided by
                // vertical lines with no horizontal line between rows.
                headerCellC.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                body.AddCell(headerCellC);

                var strBuilder = new Phrase();
                strBuilder.Add(new Chunk(ins.Name, fuenteSubContenido));

                var headerCellA = new PdfPCell(strBuilder);
                headerCellA.HorizontalAlignment = Element.ALIGN_LEFT;
                headerCellA.PaddingLeft = 10;
                headerCellA.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                body.AddCell(headerCellA);

                var headerCellB = new PdfPCell(new Phrase(ins.FolioNumber, fuenteSubContenido));
                headerCellB.HorizontalAlignment = Element.ALIGN_CENTER;
                headerCellB.PaddingLeft = 10;
                headerCellB.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                body.AddCell(headerCellB);

                // Successfully created entities have nothing to report, so their Errores cell is
                // left blank.
                var headerCellD = new PdfPCell(new Phrase("", fuenteSubContenido));
                headerCellD.HorizontalAlignment = Element.ALIGN_CENTER;
                headerCellD.PaddingLeft = 10;
                headerCellD.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                body.AddCell(headerCellD);
            }
            
            // Section headings use 14pt regular Arial, replacing the bold title font in the same
            // variable.
            fuenteTitulo1 = FontFactory.GetFont("Arial", 14);
            Paragraph b = new Paragraph("Entidades Procesadas Correctamente", fuenteTitulo1);
            b.Alignment = Element.ALIGN_CENTER;
            // The table appears in the PDF in doc.Add order: heading, a blank spacer paragraph,
            // then the table built above.
            doc.Add(b);
            doc.Add(new Paragraph(" ", fuenteTitulo1));
            doc.Add(body);



            // 2

            PdfPTable body2 = new PdfPTable(4); //numero de columnas
            // Beneficiaries table: same geometry as body, but its third column holds the owning
            // entity's name instead of a folio.
            body2.HorizontalAlignment = Element.ALIGN_LEFT;
            body2.WidthPercentage = 100;
            body2.SetWidths(new float[] { 5f, 25f, 20f, 25f });
            body2.SpacingAfter = 40;
            body2.DefaultCell.Border = 15;

            PdfPCell ccell = new PdfPCell(new Phrase("NO", fuenteSubTitulo));
            ccell.BackgroundColor = colorContenido;
            ccell.HorizontalAlignment = Element.ALIGN_CENTER;
            body2.AddCell(ccell);

            PdfPCell ccell2 = new PdfPCell(new Phrase("Nombre", fuenteSubTitulo));
            ccell2.BackgroundColor = colorContenido;
            ccell2.HorizontalAlignment = Element.ALIGN_CENTER;
            body2.AddCell(ccell2);

            PdfPCell ccell3 = new PdfPCell(new Phrase("Nombre de la Entidad", fuenteSubTitulo));
            ccell3.BackgroundColor = colorContenido;
            ccell3.HorizontalAlignment = Element.ALIGN_CENTER;
            body2.AddCell(ccell3);

            PdfPCell ccell4 = new PdfPCell(new Phrase("Errores", fuenteSubTitulo));
            ccell4.BackgroundColor = colorContenido;
            ccell4.HorizontalAlignment = Element.ALIGN_CENTER;
            body2.AddCell(ccell4);

            count = 0;
            // createdBeneficiaries is used as given, with no filtering, so every entry becomes a
            // row in list order.
            foreach (var instB in createdBeneficiaries)
            {
                count = count + 1;

                var headerCellC = new PdfPCell(new Phrase(count.ToString(), fuenteSubContenido));
                headerCellC.HorizontalAlignment = Element.ALIGN_CENTER;
                headerCellC.PaddingLeft = 10;
                headerCellC.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                body2.AddCell(headerCellC);

                var strBuilder = new Phrase();
                strBuilder.Add(new Chunk(instB.Name, fuenteSubContenido));

                var headerCellA = new PdfPCell(strBuilder);
                headerCellA.HorizontalAlignment = Element.ALIGN_LEFT;
                headerCellA.PaddingLeft = 10;
                headerCellA.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                body2.AddCell(headerCellA);

                var headerCellB = new PdfPCell(new Phrase(instB.LegalEntityName, fuenteSubContenido));
                headerCellB.HorizontalAlignment = Element.ALIGN_CENTER;
                headerCellB.PaddingLeft = 10;
                headerCellB.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                body2.AddCell(headerCellB);

                // Beneficiary rows carry no error text, so the last column stays blank.
                var headerCellD = new PdfPCell(new Phrase("", fuenteSubContenido));
                headerCellD.HorizontalAlignment = Element.ALIGN_CENTER;
                headerCellD.PaddingLeft = 10;
                headerCellD.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                body2.AddCell(headerCellD);
            }

            fuenteTitulo1 = FontFactory.GetFont("Arial", 14);
            b = new Paragraph("Beneficiarios Procesados", fuenteTitulo1);
            b.Alignment = Element.ALIGN_CENTER;
            doc.Add(b);
            doc.Add(new Paragraph(" ", fuenteTitulo1));
            doc.Add(body2);



            // Tabla de Errores

            PdfPTable body3 = new PdfPTable(4); //numero de columnas
            // Errors table: same headers as the first table, but its rows come from notInserted
            // and fill the Errores column.
            body3.HorizontalAlignment = Element.ALIGN_LEFT;
            body3.WidthPercentage = 100;
            body3.SetWidths(new float[] { 5f, 25f, 20f, 25f });
            body3.SpacingAfter = 40;
            body3.DefaultCell.Border = 15;

            PdfPCell dcell = new PdfPCell(new Phrase("NO", fuenteSubTitulo));
            dcell.BackgroundColor = colorContenido;
            dcell.HorizontalAlignment = Element.ALIGN_CENTER;
            body3.AddCell(dcell);

            PdfPCell dcell2 = new PdfPCell(new Phrase("Nombre", fuenteSubTitulo));
            dcell2.BackgroundColor = colorContenido;
            dcell2.HorizontalAlignment = Element.ALIGN_CENTER;
            body3.AddCell(dcell2);

            PdfPCell dcell3 = new PdfPCell(new Phrase("Folio", fuenteSubTitulo));
            dcell3.BackgroundColor = colorContenido;
            dcell3.HorizontalAlignment = Element.ALIGN_CENTER;
            body3.AddCell(dcell3);

            PdfPCell dcell4 = new PdfPCell(new Phrase("Errores", fuenteSubTitulo));
            dcell4.BackgroundColor = colorContenido;
            dcell4.HorizontalAlignment = Element.ALIGN_CENTER;
            body3.AddCell(dcell4);

            count = 0;
            // notInserted rebuilds each entry with its folio read from the entity itself ("-" for
            // the state-owned kind) and drops entries whose type matches no case.
            var notInsertedErrors = notInserted(errors);

            foreach (var err in notInsertedErrors)
            {
                count = count + 1;

                var headerCellC = new PdfPCell(new Phrase(count.ToString(), fuenteSubContenido));
                headerCellC.HorizontalAlignment = Element.ALIGN_CENTER;
                headerCellC.PaddingLeft = 10;
                headerCellC.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                body3.AddCell(headerCellC);

                var strBuilder = new Phrase();
                // LegalEntity is never null here, because notInserted always sets it from the cast
                // entity.
                strBuilder.Add(new Chunk(err.LegalEntity.Name, fuenteSubContenido));

                var headerCellA = new PdfPCell(strBuilder);
                headerCellA.HorizontalAlignment = Element.ALIGN_LEFT;
                headerCellA.PaddingLeft = 10;
                headerCellA.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                body3.AddCell(headerCellA);

                var headerCellB = new PdfPCell(new Phrase(err.FolioNumber, fuenteSubContenido));
                headerCellB.HorizontalAlignment = Element.ALIGN_CENTER;
                headerCellB.PaddingLeft = 10;
                headerCellB.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                body3.AddCell(headerCellB);

                // The stored error message goes in the fourth column, centred like the other
                // values.
                var headerCellD = new PdfPCell(new Phrase(err.Error, fuenteSubContenido));
                headerCellD.HorizontalAlignment = Element.ALIGN_CENTER;
                headerCellD.PaddingLeft = 10;
                headerCellD.Border = Rectangle.LEFT_BORDER | Rectangle.RIGHT_BORDER;
                body3.AddCell(headerCellD);
            }
            
            fuenteTitulo1 = FontFactory.GetFont("Arial", 14);
            b = new Paragraph("Errores Detectados", fuenteTitulo1);
            b.Alignment = Element.ALIGN_CENTER;
            doc.Add(b);
            doc.Add(new Paragraph(" ", fuenteTitulo1));
            doc.Add(body3);
            // termina errores








            // Línea al pie de la página

            BaseFont bf = BaseFont.CreateFont("Helvetica", "Cp1250", true);

            // DirectContent draws at absolute page coordinates, apart from the flowing tables, on
            // whichever page is current at this point.
            PdfContentByte cb = pw.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(bf, 8);
            cb.SetTextMatrix(page.GetLeft(120), 20);

            cb.EndText();
            // Draws a horizontal rule 50pt above the bottom edge, from x=40 to the page width
            // minus 40 (555 on A4's 595pt). It runs once, so it appears only on the page current
            // at this point, the last one.
            cb.MoveTo(40, doc.PageSize.GetBottom(50));
            cb.LineTo(doc.PageSize.Width - 40, doc.PageSize.GetBottom(50));
            cb.Stroke();

            // Close writes the remaining pages and closes the FileStream; it must come before
            // File.Copy reads the file.
            doc.Close();

            // ShowDialog on this Microsoft.Win32 dialog returns bool?, and the file name is
            // pre-filled with the generated name.
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = nombreArchivo;
            saveFileDialog.DefaultExt = ".pdf";
            saveFileDialog.Filter = "Pdf documents (.pdf)|*.pdf";
            var dialogResult = saveFileDialog.ShowDialog();
            // Comparing with true treats both false and null as a cancel; on cancel the report
            // stays at filePath in the assembly folder.
            if (dialogResult == true)
            {
                var selectedLocation = saveFileDialog.FileName;
                // Overwrites any file already at the chosen path. The temporary file is deleted
                // only after the copy returns, so if Copy throws the original remains.
                File.Copy(filePath, selectedLocation, true);
                File.Delete(filePath);
            }
        }

        /// <summary>
        /// Turns created entities into name and folio rows in input order. For each entity it
        /// switches on LegalEntityType and casts to the matching class, so a code that doesn't
        /// match the runtime class throws InvalidCastException. There is no default case, so
        /// unmatched codes are skipped. An empty input gives an empty list.
        /// </summary>
        public List<InsertedLegalEntity> inserted(List<BaseLegalEntity> created)
        {
            var listInserted = new List<InsertedLegalEntity>();
            foreach (var member in created)
            {
                var insertedEntity = new InsertedLegalEntity();
                switch (member.LegalEntityType)
                {
                    case LegalEntityType.NotCarryOutOperationsInPanamaLegalEntity:
                        var entity0 = (NotCarryOutOperationsInPanamaLegalEntity)member;
                        insertedEntity.Name = entity0.Name;
                        insertedEntity.FolioNumber = entity0.FolioNumber;
                        listInserted.Add(insertedEntity);
                        break;

                    case LegalEntityType.CarryOutOperationsInPanamaLegalEntity:
                        var entity1 = (CarryOutOperationsInPanamaLegalEntity)member;
                        insertedEntity.Name = entity1.Name;
                        insertedEntity.FolioNumber = entity1.FolioNumber;
                        listInserted.Add(insertedEntity);
                        break;

                    case LegalEntityType.PublicListedLegalEntity:
                        var entity2 = (ListedOnStockExchangeLegalEntity)member;
                        insertedEntity.Name = entity2.Name;
                        insertedEntity.FolioNumber = entity2.FolioNumber;
                        listInserted.Add(insertedEntity);
                        break;

                    case LegalEntityType.MultilateralLegalEntity:
                        var entity3 = (StateOrMultilateralLegalEntity)member;
                        insertedEntity.Name = entity3.Name;
                        insertedEntity.FolioNumber = entity3.FolioNumber;
                        listInserted.Add(insertedEntity);
                        break;

                    case LegalEntityType.StateOwnedLegalEntity:
                        var entity4 = (OwnedStateByLegalPersonLegalEntity)member;
                        insertedEntity.Name = entity4.Name;
                        // This kind has no FolioNumber, so "-" fills the folio column.
                        insertedEntity.FolioNumber = "-";
                        listInserted.Add(insertedEntity);
                        break;

                    case LegalEntityType.MixedOperationsLegalEntity:
                        var entity5 = (MixedOperationsLegalEntity)member;
                        insertedEntity.Name = entity5.Name;
                        insertedEntity.FolioNumber = entity5.FolioNumber;
                        listInserted.Add(insertedEntity);
                        break;
                }
            }
            return listInserted;
        }

        /// <summary>
        /// Returns new ErrorLegalEntity objects rather than the inputs. Each keeps the entity and
        /// its Error text, but its FolioNumber is re-read from the entity, so the incoming
        /// FolioNumber is ignored. Order is preserved, and entries with an unmatched type are
        /// dropped.
        /// </summary>
        public List<ErrorLegalEntity> notInserted(List<ErrorLegalEntity> errors)
        {
            var listErrors = new List<ErrorLegalEntity>();
            foreach (var member in errors)
            {
                var errorEntity = new ErrorLegalEntity();
                // A null LegalEntity throws NullReferenceException here, before any case is tried.
                switch (member.LegalEntity.LegalEntityType)
                {
                    case LegalEntityType.NotCarryOutOperationsInPanamaLegalEntity:
                        var entity0 = (NotCarryOutOperationsInPanamaLegalEntity)member.LegalEntity;
                        errorEntity.LegalEntity = entity0;
                        errorEntity.FolioNumber = entity0.FolioNumber;
                        errorEntity.Error = member.Error;
                        listErrors.Add(errorEntity);
                        break;

                    case LegalEntityType.CarryOutOperationsInPanamaLegalEntity:
                        var entity1 = (CarryOutOperationsInPanamaLegalEntity)member.LegalEntity;
                        errorEntity.LegalEntity = entity1;
                        errorEntity.FolioNumber = entity1.FolioNumber;
                        errorEntity.Error = member.Error;
                        listErrors.Add(errorEntity);
                        break;

                    case LegalEntityType.PublicListedLegalEntity:
                        var entity2 = (ListedOnStockExchangeLegalEntity)member.LegalEntity;
                        errorEntity.LegalEntity = entity2;
                        errorEntity.FolioNumber = entity2.FolioNumber;
                        errorEntity.Error = member.Error;
                        listErrors.Add(errorEntity);
                        break;

                    case LegalEntityType.MultilateralLegalEntity:
                        var entity3 = (StateOrMultilateralLegalEntity)member.LegalEntity;
                        errorEntity.LegalEntity = entity3;
                        errorEntity.FolioNumber = entity3.FolioNumber;
                        errorEntity.Error = member.Error;
                        listErrors.Add(errorEntity);
                        break;

                    case LegalEntityType.StateOwnedLegalEntity:
                        var entity4 = (OwnedStateByLegalPersonLegalEntity)member.LegalEntity;
                        errorEntity.LegalEntity = entity4;
                        // The state-owned kind has no folio, so "-" is stored and later shown in
                        // the errors table.
                        errorEntity.FolioNumber = "-";
                        errorEntity.Error = member.Error;
                        listErrors.Add(errorEntity);
                        break;

                    case LegalEntityType.MixedOperationsLegalEntity:
                        var entity5 = (MixedOperationsLegalEntity)member.LegalEntity;
                        errorEntity.LegalEntity = entity5;
                        errorEntity.FolioNumber = entity5.FolioNumber;
                        errorEntity.Error = member.Error;
                        listErrors.Add(errorEntity);
                        break;
                }
            }
            return listErrors;
        }
    }
}
