/*
 * Loads legal entities and their final beneficiaries from the first worksheet of an .xlsx file,
 * validates each row, shows the rows in a grid, then sends them to a service on a background
 * thread and exports a PDF summary. Choosing a file calls cargarFichero, which reads the rows,
 * checks each one through validateRowExcel and one type-specific method, and collects failures in
 * errors. Processing is enabled only when no row failed. Processing runs ProcesoXlsEnvio on a
 * BackgroundWorker, which fills createdOk, createdBeneficiaries and errors and reports progress;
 * ProcesoCompletado then exports the three lists and clears them. The errors list is shared by
 * validation, sending, PDF export and the red row highlighting in DataGrid_LoadingRow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using BusinessInformationProcedures.Api.Application.Validators;
using BusinessInformationProcedures.Api.Application.Validators.LegalEntities;
using ClosedXML.Excel;
using FinalBeneficiaryLoader.Models;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using FinalBeneficiaryLoader.Services;
using FinalBeneficiaryLoader.Models.LegalEntities;
using System.Windows.Data;
using FinalBeneficiaryLoader.Validators;

namespace FinalBeneficiaryLoader
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Rows that ProcesoXlsEnvio sends. This list is replaced only when a loaded file passes
        /// validation with no errors.
        /// </summary>
        private List<ExcelRow> excelRows;
        /// <summary>
        /// Static, so the worker reads the token that the constructor sets without needing the
        /// window instance.
        /// </summary>
        public static string AccessToken;
        /// <summary>
        /// A new worker is created on each press of the process button.
        /// </summary>
        private BackgroundWorker workers;
        /// <summary>
        /// Validation failures from loading and send failures from processing. ProcesoCompletado
        /// clears it after exporting the PDF.
        /// </summary>
        private List<ErrorLegalEntity> errors;
        /// <summary>
        /// Entities the service accepted in the current run.
        /// </summary>
        private List<BaseLegalEntity> createdOk;
        /// <summary>
        /// Beneficiaries reported as inserted in the current run.
        /// </summary>
        private List<InsertedBeneficiary> createdBeneficiaries;
        public MainWindow(string accessToken)
        {
            InitializeComponent();
            AccessToken = accessToken;
            this.Visibility = Visibility.Visible;
            ProgressbarProcesar.Visibility = Visibility.Hidden;
            ProgressbarProcesarText.Visibility = Visibility.Hidden;
            // Both buttons stay disabled until a file loads.
            limpiar_button.IsEnabled = false;
            procesar_button.IsEnabled = false;
            excelRows = new List<ExcelRow>();
            errors = new List<ErrorLegalEntity>();
            createdOk = new List<BaseLegalEntity>();
            createdBeneficiaries = new List<InsertedBeneficiary>();
        }
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Shutting down the application, rather than only closing the window, ends the process
            // when this window closes.
            System.Windows.Application.Current.Shutdown();
        }

        internal void cargarFichero(string ruta)
        {
            try
            {

                FileNameTextBox.Text = ruta;
                // Clearing first means the red highlighting and the enabled state reflect only
                // this file.
                errors.Clear();


                var tableData = new System.Collections.ObjectModel.ObservableCollection<ExcelRow>();
                var excelWorkbook = new XLWorkbook(ruta);
                var workSheet = excelWorkbook.Worksheet(1);
                // Reading starts at worksheet row 2, so row 1 is never read as data.
                int count = 2;
                var firstRow = workSheet.Row(count);
                // Reading stops at the first empty row, so rows after a blank gap are never
                // loaded.
                while (!firstRow.IsEmpty())
                {
                    var row = new ExcelRow
                    {
                        CompanyType = firstRow.Cell(1).GetValue<string>(),
                        EntityCompleteName = firstRow.Cell(2).GetValue<string>(),
                        FolioNumber = firstRow.Cell(3).GetValue<string>(),
                        EnrollmentDate = GetDateTime(firstRow.Cell(4)),
                        Direction = firstRow.Cell(5).GetValue<string>(),
                        PrincipalActivity = firstRow.Cell(6).GetValue<string>(),
                        Jurisdiction = firstRow.Cell(7).GetValue<string>(),
                        SocietyStype = firstRow.Cell(8).GetValue<string>(),
                        NameFB = firstRow.Cell(9).GetValue<string>(),
                        CedulaFB = firstRow.Cell(10).GetValue<string>(),
                        BirthDateFB = GetDateTime(firstRow.Cell(11)),
                        NationalityFB = firstRow.Cell(12).GetValue<string>(),
                        DirectionFB = firstRow.Cell(13).GetValue<string>(),
                        StatusAcquiredDateFB = GetDateTime(firstRow.Cell(14)),
                        CountryFB = firstRow.Cell(15).GetValue<string>(),
                        LegalRepresentantCompleteNameFB = firstRow.Cell(16).GetValue<string>(),
                        StockexchangenameFB = firstRow.Cell(17).GetValue<string>(),
                        StockexchangejurisditionFB = firstRow.Cell(18).GetValue<string>()
                    };
                    tableData.Add(row);
                    count++;
                    firstRow = workSheet.Row(count);


                    // Each row is validated as soon as it is read, so errors is complete when the
                    // loop ends and the grid renders.
                    validateRowExcel(row);
                }
                // Setting ItemsSource raises DataGrid_LoadingRow for the displayed rows, and that
                // handler reads errors to colour them.
                DataGrid.ItemsSource = tableData;
                // If any row failed, only clearing is allowed and excelRows keeps its previous
                // contents.
                if (errors.Count > 0)
                {
                    MessageBox.Show("Algunos elementos de la tabla presentan errores en sus campos. Por Favor Corregir el documento y volver a intentar.");
                    limpiar_button.IsEnabled = true;
                    procesar_button.IsEnabled = false;
                }
                else
                {
                    limpiar_button.IsEnabled = true;
                    procesar_button.IsEnabled = true;
                    excelRows = tableData.ToList();
                }
            }
            catch (System.IO.IOException ex)
            {
                MessageBox.Show("Ha ocurrido un error al leer el fichero.");
                limpiar_button.IsEnabled = false;
                procesar_button.IsEnabled = false;
            }
            catch (Exception ex)
            {
                // This catch also receives a date text that GetDateTime cannot parse and a failed
                // cast in a Validate method.
                MessageBox.Show("Ha ocurrido un error procesando el fichero, compruebe que el formato del fichero es correcto.");
                limpiar_button.IsEnabled = false;
                procesar_button.IsEnabled = false;
            }
        }

        /// <summary>
        /// Converts a date cell to yyyy-MM-dd text. A text cell such as "05/03/2020 00:00:00" is
        /// cut at the first space to "05/03/2020", parsed as day/month/year, and returned as
        /// "2020-03-05". Text in any other layout makes ParseExact throw. A native date cell is
        /// formatted directly, and any other cell type returns an empty string.
        /// </summary>
        private string GetDateTime(IXLCell cell)
        {
            if (cell.DataType == XLDataType.Text)
            {
                string cellValue = cell.GetValue<string>();
                if (string.IsNullOrEmpty(cellValue))
                {
                    return string.Empty;
                }
                return DateTime.ParseExact(cellValue.Split(' ')[0], "dd/MM/yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd");
            }
            if (cell.DataType == XLDataType.DateTime)
                {
                return cell.GetValue<DateTime>().ToString("yyyy-MM-dd");
            }
            return string.Empty;
        }

        /// <summary>
        /// Wraps the single row in a list so that it goes through the same LegalEntityParser as the
        /// processing step, then sends the first parsed entity to the validator for its type. A
        /// type with no case below is not validated and adds no error.
        /// </summary>
        private void validateRowExcel(ExcelRow row)
        {
            List<ExcelRow> rows = new List<ExcelRow>();
            rows.Add(row);
            LegalEntityParser legalEntityParser = new LegalEntityParser(rows);
            BaseLegalEntity legalEntity = legalEntityParser.LegalEntities[0];
            switch (legalEntity.LegalEntityType)
            {
                case LegalEntityType.NotCarryOutOperationsInPanamaLegalEntity:
                    ValidateNotCarryOutOperationsInPanamaLegalEntity(legalEntity);
                    break;
                case LegalEntityType.CarryOutOperationsInPanamaLegalEntity:
                    ValidateCarryOutOperationsInPanamaLegalEntity(legalEntity);
                    break;
                case LegalEntityType.PublicListedLegalEntity:
                    ValidateListedOnStockExchangeLegalEntity(legalEntity);
                    break;
                case LegalEntityType.MultilateralLegalEntity:
                    ValidateStateOrMultilateralLegalEntity(legalEntity);
                    break;
                case LegalEntityType.StateOwnedLegalEntity:
                    // This is the only case that passes the folio from the spreadsheet row instead
                    // of reading it from the entity.
                    ValidateOwnedStateByLegalPersonLegalEntity(legalEntity, row.FolioNumber);
                    break;
                case LegalEntityType.MixedOperationsLegalEntity:
                    ValidateMixedOperationsLegalEntity(legalEntity);
                    break;
            }
        }

        /// <summary>
        /// Runs the rules shared by all legal entity types and reports only pass or fail. The
        /// messages are discarded.
        /// </summary>
        public bool ValidateLegalEntity(Models.LegalEntities.BaseLegalEntity legalEntity)
        {

            var validator = new BaseLegalEntityValidator();
            var result = validator.Validate(legalEntity);
            if (!result.IsValid)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Like each of the type-specific methods below, this runs both the subtype validator and
        /// the shared base validator. A failure in either one adds a single error entry with the
        /// folio number, which DataGrid_LoadingRow uses for matching. The cast throws
        /// InvalidCastException if the parser produced a different subtype.
        /// </summary>
        private void ValidateMixedOperationsLegalEntity(BaseLegalEntity legalEntity)
        {
            var validator = new MixedOperationsLegalEntityValidator();
            Models.LegalEntities.MixedOperationsLegalEntity leg = (Models.LegalEntities.MixedOperationsLegalEntity)legalEntity;
            var result = validator.Validate(leg);
            var validBase = ValidateLegalEntity(legalEntity);
            if (!result.IsValid || !validBase)
            {
                ErrorLegalEntity errLegl = new ErrorLegalEntity { LegalEntity = legalEntity, FolioNumber = leg.FolioNumber };
                errors.Add(errLegl);
            }
        }

        /// <summary>
        /// Uses the folio passed in from the spreadsheet row when it records the error entry.
        /// </summary>
        private void ValidateOwnedStateByLegalPersonLegalEntity(BaseLegalEntity legalEntity, string folioNumber)
        {
            var validator = new OwnedStateByLegalPersonLegalEntityValidator();
            Models.LegalEntities.OwnedStateByLegalPersonLegalEntity leg = (Models.LegalEntities.OwnedStateByLegalPersonLegalEntity)legalEntity;
            var result = validator.Validate(leg);
            var validBase = ValidateLegalEntity(legalEntity);
            if (!result.IsValid || !validBase)
            {
                ErrorLegalEntity errLegl = new ErrorLegalEntity { LegalEntity = legalEntity, FolioNumber = folioNumber};
                errors.Add(errLegl);
            }
        }

        private void ValidateStateOrMultilateralLegalEntity(BaseLegalEntity legalEntity)
        {
            var validator = new StateOrMultilateralLegalEntityValidator();
            Models.LegalEntities.StateOrMultilateralLegalEntity leg = (Models.LegalEntities.StateOrMultilateralLegalEntity)legalEntity;
            var result = validator.Validate(leg);
            var validBase = ValidateLegalEntity(legalEntity);
            if (!result.IsValid || !validBase)
            {
                ErrorLegalEntity errLegl = new ErrorLegalEntity { LegalEntity = legalEntity, FolioNumber = leg.FolioNumber };
                errors.Add(errLegl);
            }
        }

        private void ValidateListedOnStockExchangeLegalEntity(BaseLegalEntity legalEntity)
        {
            Models.LegalEntities.ListedOnStockExchangeLegalEntity leg = (Models.LegalEntities.ListedOnStockExchangeLegalEntity)legalEntity;
            var validator = new ListedOnStockExchangeLegalEntityValidator();
            var result = validator.Validate(leg);
            var validBase = ValidateLegalEntity(legalEntity);
            if (!result.IsValid || !validBase)
            {
                ErrorLegalEntity errLegl = new ErrorLegalEntity { LegalEntity = legalEntity, FolioNumber = leg.FolioNumber };
                errors.Add(errLegl);
            }
        }

        private void ValidateCarryOutOperationsInPanamaLegalEntity(BaseLegalEntity legalEntity)
        {
            var validator = new CarryOutOperationsInPanamaLegalEntityValidator();
            Models.LegalEntities.CarryOutOperationsInPanamaLegalEntity leg = (Models.LegalEntities.CarryOutOperationsInPanamaLegalEntity)legalEntity;
            var result = validator.Validate(leg);
            var validBase = ValidateLegalEntity(legalEntity);
            if (!result.IsValid || !validBase)
            {
                ErrorLegalEntity errLegl = new ErrorLegalEntity { LegalEntity = legalEntity, FolioNumber = leg.FolioNumber };
                errors.Add(errLegl);
            }
        }

        private void ValidateNotCarryOutOperationsInPanamaLegalEntity(BaseLegalEntity legalEntity)
        {
            var validator = new NotCarryOutOperationsInPanamaLegalEntityValidator();
            Models.LegalEntities.NotCarryOutOperationsInPanamaLegalEntity leg = (Models.LegalEntities.NotCarryOutOperationsInPanamaLegalEntity)legalEntity;
            var result = validator.Validate(leg);
            var validBase = ValidateLegalEntity(legalEntity);
            if (!result.IsValid || !validBase)
            {
                ErrorLegalEntity errLegl = new ErrorLegalEntity { LegalEntity = legalEntity, FolioNumber = leg.FolioNumber };
                errors.Add(errLegl);
            }
        }

        /// <summary>
        /// Only .xlsx files are offered, and the file loads only when the dialog returns true, so a
        /// cancelled dialog changes nothing.
        /// </summary>
        private void button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.DefaultExt = ".xlsx";
                dialog.Filter = "CSV documents (.xlsx)|*.xlsx";
                var result = dialog.ShowDialog();
                if (result == true)
                {
                    cargarFichero(dialog.FileName);
                }
            }
            catch (System.IO.IOException ex)
            {
                MessageBox.Show("Ha ocurrido un error al leer el fichero. " + ex.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// BackgroundWorker raises this on the thread that started it, so the progress bar can be
        /// updated directly.
        /// </summary>
        private void ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProgressbarProcesar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Runs on the UI thread after ProcesoXlsEnvio ends. It re-enables processing, writes the
        /// PDF from the three lists, and then empties them so the next run starts fresh.
        /// </summary>
        private void ProcesoCompletado(object sender, RunWorkerCompletedEventArgs e)
        {
            ProgressbarProcesar.Visibility = Visibility.Hidden;
            ProgressbarProcesarText.Visibility = Visibility.Hidden;
            procesar_button.IsEnabled = true;

            PdfService pdfService = new PdfService();
            pdfService.ExportarDatosPdf(createdOk, errors, createdBeneficiaries);
            createdOk.Clear();
            errors.Clear();
            createdBeneficiaries.Clear();

        }

        /// <summary>
        /// Parses every loaded row again and sends each entity in turn. On success, the entity and
        /// its beneficiaries are recorded. When the create call fails but returns an id,
        /// beneficiaries are added to that existing entity instead. A failure, or an exception,
        /// records an error and the loop moves on to the next entity.
        /// </summary>
        private void ProcesoXlsEnvio(object sender, DoWorkEventArgs e)
        {
            (sender as BackgroundWorker).ReportProgress(0);


            // The service is built with the token that the constructor stored.
            FinalBeneficiaryService finalBeneficiaryService = new FinalBeneficiaryService(AccessToken);
            LegalEntityParser legalEntityParser = new LegalEntityParser(excelRows);
            var legalEntities = legalEntityParser.LegalEntities;
            int count = 0;
            foreach (var legalEntity in legalEntities)
            {
                try
                {
                    var response = finalBeneficiaryService.CreateLegalEntity(legalEntity);
                    if (response.Success)
                    {
                        var beneficiaries = finalBeneficiaryService.GetFinalBeneficiariesToTable(legalEntity);
                        foreach (var fb in beneficiaries)
                        {
                            createdBeneficiaries.Add(fb);
                        }
                        createdOk.Add(legalEntity);
                    }
                    else
                    {
                        // Without an id there is no existing entity to attach beneficiaries to, so
                        // the row is recorded as an insert error.
                        if (string.IsNullOrEmpty(response.LegalEntityId))
                        {
                            ErrorLegalEntity errLeg = new ErrorLegalEntity();
                            errLeg.LegalEntity = legalEntity;
                            errLeg.Error = "Error Insertando Persona Jurídica";
                            lock (errors) errors.Add(errLeg);
                            continue;
                        }
                        var resp = finalBeneficiaryService.AddFinalBeneficiaries(legalEntity, response.LegalEntityId);
                        // Here success is the integer 1, not a boolean. Any other value is
                        // recorded as a beneficiary that already exists.
                        if(resp.Success == 1)
                        {
                            createdOk.Add(legalEntity);
                            createdBeneficiaries.AddRange(resp.InsertedBeneficiary);
                        }
                        else
                        {
                            ErrorLegalEntity errLeg = new ErrorLegalEntity();
                            errLeg.LegalEntity = legalEntity;
                            errLeg.Error = "Ya existe el beneficiario en el sistema";
                            lock (errors) errors.Add(errLeg);
                            continue;
                        }
                    }
                }
                catch (Exception ex)
                {
                    ErrorLegalEntity errLeg = new ErrorLegalEntity();
                    errLeg.LegalEntity = legalEntity;
                    errLeg.Error = "Error Insertando Persona Jurídica";
                    lock (errors) errors.Add(errLeg);
                }
                finally
                {
                    // This runs for every entity, including those that leave through continue or
                    // an exception, so progress reaches 100. For example, 1 of 3 gives 33.33,
                    // which rounds to 33. Math.Round rounds halves to even, so 1 of 8 gives 12.5,
                    // which rounds to 12.
                    count++;
                    float percentage = (count / (float)legalEntities.Count) * 100;
                    int NumberPercentage = (int)Math.Round(percentage, 0);
                    (sender as BackgroundWorker).ReportProgress(NumberPercentage);
                }

            }

            MessageBox.Show("Proceso Completado");
        }

        /// <summary>
        /// Disabling the process button prevents a second run until ProcesoCompletado re-enables
        /// it.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                ProgressbarProcesar.Visibility = Visibility.Visible;
                ProgressbarProcesarText.Visibility = Visibility.Visible;
                procesar_button.IsEnabled = false;


                workers = new BackgroundWorker();
                workers.DoWork += ProcesoXlsEnvio;
                workers.WorkerReportsProgress = true;
                workers.ProgressChanged += ProgressChanged;
                workers.RunWorkerCompleted += ProcesoCompletado;
                // The worker's handlers must be attached before RunWorkerAsync, or the progress
                // and completion events would not reach them.
                workers.RunWorkerAsync();


            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.ToString());
            }

        }

        /// <summary>
        /// Clears only the view and the buttons. excelRows and errors keep their contents until the
        /// next file loads.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            FileNameTextBox.Text = "";
            DataGrid.ItemsSource = null;
            limpiar_button.IsEnabled = false;
            procesar_button.IsEnabled = false;
        }

        private void search_button_Click(object sender, RoutedEventArgs e)
        {
            string filterText = txtbuscar.Text;
            // Input equal to "Filtrar" is ignored and leaves any existing filter in place.
            if (filterText != "Filtrar")
            {
                ICollectionView cv = CollectionViewSource.GetDefaultView(DataGrid.ItemsSource);
                if (cv != null)
                {
                    // Case-insensitive substring match over several text columns. An empty filter
                    // matches every row, because every string contains the empty string.
                    cv.Filter = o =>
                    {
                        var item = o as ExcelRow;
                        if (item.EntityCompleteName.ToUpper().Contains(filterText.ToUpper())
                        || item.EnrollmentDate.ToUpper().Contains(filterText.ToUpper())
                        || item.Direction.ToUpper().Contains(filterText.ToUpper())
                        || item.PrincipalActivity.ToUpper().Contains(filterText.ToUpper())
                        || item.Jurisdiction.ToUpper().Contains(filterText.ToUpper())
                        || item.FolioNumber.ToUpper().Contains(filterText.ToUpper())
                        || item.SocietyStype.ToUpper().Contains(filterText.ToUpper())
                        || item.CountryFB.ToUpper().Contains(filterText.ToUpper())
                        || item.CedulaFB.ToUpper().Contains(filterText.ToUpper())
                        || item.CountryFB.ToUpper().Contains(filterText.ToUpper()))
                            return true;
                        else
                            return false;
                    };
                }
            }
        }

        /// <summary>
        /// Paints a row red when errors holds an entry with the same folio number and entity name
        /// as the row. Because it runs as rows load, only the errors present at that moment affect
        /// the colour.
        /// </summary>
        private void DataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            var model = e.Row.Item as ExcelRow;

            if (model != null)
            {
                if (errors != null && errors.Count > 0)
                {
                    var count = 0;
                    // The lock is taken because the worker adds to errors under the same lock.
                    lock (errors) count = errors.Where(y => y.FolioNumber == model.FolioNumber && y.LegalEntity.Name == model.EntityCompleteName).Count();
                    if (count > 0)
                    {
                        e.Row.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
                    }
                }
            }
        }
    }
}
