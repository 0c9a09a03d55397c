/*
 * Checks for one argument, which serves as the key for both the file generator and the universal
 * file writer. Setup then lists the federal forms and derives a company folder and a data file
 * path inside it. Company, employee and wage maps are each assembled into a record and written
 * after a header built from the generator's VER and DAT values. The file is closed before its size
 * is printed and the forms viewer is launched on the same folder.
 */
using System;
using AatrixUtility;
using Sage.MINOVIO.AatrixIntegration;
using Sage.MINOVIO.AatrixIntegration.Assemblers;

namespace AatrixIntegrationExample
{
    /// <summary>
    /// Does a payroll host's part: lists the federal payroll forms, writes a company's data file and opens a form in Aatrix.
    /// Usage: AatrixIntegrationExample.exe DATA_FILE_KEY (32 characters)
    /// </summary>
    static class Program
    {
        const string CompanyEin = "12-3456789";
        const string AppName = "NorthwindPayroll";

        static int Main(string[] args)
        {
            // Exactly one argument is required, and its length is not checked here.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("Usage: AatrixIntegrationExample.exe DATA_FILE_KEY");
                return 2;
            }
            Setup.TaskTitle = "Northwind Payroll - Aatrix Forms";

            Console.WriteLine("Federal payroll forms:");
            foreach (AatrixForm form in Setup.FormReader.GetFederalPayrollForms())
            {
                // Only the text before the first newline of each description is printed, so every
                // form takes one row.
                Console.WriteLine("  " + form.FormName + "\t" + form.FormType + "\t" + form.ReportingPeriod + "\t" + form.Description.Split('\n')[0]);
            }

            // The same app name, form name and EIN are passed to LaunchFormsViewer below, so the
            // viewer opens the folder written here.
            string companyFolder = Setup.GetOutputFileGUIDFedIDDirectory(AppName, "941", CompanyEin);
            Console.WriteLine("Company folder: " + companyFolder);

            string dataFile = Setup.GetOutputFullFilePath(AppName, companyFolder);
            AatrixFileGenerator run = new AatrixFileGenerator(Setup.DataFolderPath, dataFile, "01/01/2026", "03/31/2026", 2026, 1, 0, args[0]);

            CMPMap company = new CMPMap();
            company.SetData(eCMP.Name, "Northwind Traders");
            company.SetData(eCMP.EIN, CompanyEin);
            company.SetData(eCMP.State, "CA");
            EMPMap employee = new EMPMap();
            employee.SetData(eEMP.FirstName, "Nancy");
            employee.SetData(eEMP.LastName, "Davolio");
            employee.SetData(eEMP.SSN, "123-45-6789");
            GENMap wages = new GENMap();
            wages.SetData(eGEN.CheckDate, "03/15/2026");
            wages.SetData(eGEN.GrossPay, "4200.00");
            wages.SetData(eGEN.NetPay, "3150.00");

            AatrixUniversalFile file = new AatrixUniversalFile(dataFile, args[0]);
            // The header goes first, then the records in company, employee, wage order.
            file.WriteAufHeader(run.VER, run.DAT);
            file.WriteAufRecord(Assembler.GenerateRecordFile(Assembler.eRecordType.CMP, company));
            file.WriteAufRecord(Assembler.GenerateRecordFile(Assembler.eRecordType.EMP, employee));
            file.WriteAufRecord(Assembler.GenerateRecordFile(Assembler.eRecordType.GEN, wages));
            file.CloseAufFile();
            Console.WriteLine("Data file: " + dataFile + " (" + new System.IO.FileInfo(dataFile).Length + " bytes)");

            bool launched = Run.LaunchFormsViewer(CompanyEin, "941", AppName, companyFolder, eOperationMode.Normal, eHistoryFilter.Payroll);
            Console.WriteLine("Aatrix Forms launched: " + launched);
            // Exit codes are 0 when the viewer launched, 1 when it did not, and 2 for bad
            // arguments.
            return launched ? 0 : 1;
        }
    }
}
