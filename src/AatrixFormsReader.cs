/*
 * Parses a tab-separated forms list into AatrixForm objects, one per line, and serves filtered
 * copies of them by state code and form type. ReadForms fills the reader's shared list, and the
 * Get methods only read that list. So ReadForms must run first, or every query returns an empty
 * list. Each query returns new copies, so a caller or filter can change a returned form without
 * touching the stored one.
 */
using System;
using System.IO;

namespace Sage.MINOVIO.AatrixIntegration
{
  public class AatrixForm
  {
    public string FormName { get; set; }
    public string DisplayName { get; set; }
    public string State { get; set; }
    public FormType FormType { get; set; }
    public string ModifyDate { get; set; }
    public bool IsPaymentForm { get; set; }
    public ReportPeriod ReportingPeriod { get; set; }
    public DataBreakout DataBreakoutPeriod { get; set; }
    public string Description { get; set; }

    /// <summary>
    /// Copies every property, so the payroll filter can change FormType, ReportingPeriod and
    /// Description on the copy without changing the stored form.
    /// </summary>
    public AatrixForm(AatrixForm form)
    {
      FormName = form.FormName;
      DisplayName = form.DisplayName;
      State = form.State;
      FormType = form.FormType;
      ModifyDate = form.ModifyDate;
      IsPaymentForm = form.IsPaymentForm;
      ReportingPeriod = form.ReportingPeriod;
      DataBreakoutPeriod = form.DataBreakoutPeriod;
      Description = form.Description;
    }

    /// <summary>
    /// Needs at least nine tab-separated fields, and fewer throw IndexOutOfRangeException. Fields
    /// past the ninth are ignored, and an unknown type, period or breakout code throws.
    /// </summary>
    public AatrixForm(string data)
    {
      string[] values = data.Split('\t');

      FormName = values[0];
      DisplayName = values[1];
      State = values[2];
      FormType = AssignFormType(values[3]);
      ModifyDate = values[4];
      IsPaymentForm = AssignPaymentFormFlag(values[5]);
      ReportingPeriod = AssignReportingPeriod(values[6]);
      DataBreakoutPeriod = AssignDataBreakoutPeriod(values[7]);
      // Keeps the text after the first "]", trimmed. For example, "[X] Quarterly return" becomes
      // "Quarterly return". With no "]", IndexOf gives -1, so Substring(0) keeps the whole field.
      Description = values[8].Substring(values[8].IndexOf("]") + 1).Trim();
    }

    private FormType AssignFormType(string type)
    {
      // Lowercasing makes the match case-insensitive, so "State/SUTA" maps to State_SUTA.
      switch (type.ToLower())
      {
        case "federal":
          return FormType.Federal;
        case "state":
          return FormType.State;
        case "local":
          return FormType.Local;
        case "futa":
          return FormType.FUTA;
        case "suta":
          return FormType.SUTA;
        case "new hire":
          return FormType.NewHire;
        case "sales tax":
          return FormType.SalesTax;
        case "direct deposit":
          return FormType.DirectDeposit;
        case "w2":
          return FormType.W2;
        case "state/suta":
          return FormType.State_SUTA;
        case "1099":
          return FormType.l099;
        case "w2/1099":
          return FormType.W2_1099;
        case "hr":
          return FormType.HR_Forms;
        default:
          throw new Exception("did not recognize form type: " + type);
      }
    }

    private Boolean AssignPaymentFormFlag(string flag)
    {
      // Only the exact string "0" gives false. Any other value, including "1", an empty string or
      // " 0", gives true.
      if (flag == "0")
      {
        return false;
      }
      return true;//if flag == "1", then return true.
    }

    private ReportPeriod AssignReportingPeriod(string period)
    {
      // The codes here are shifted by one from the breakout codes, so "2" means Annual here but
      // Quarterly in AssignDataBreakoutPeriod.
      switch (period)
      {
        case "1":
          return ReportPeriod.Any;
        case "2":
          return ReportPeriod.Annual;
        case "3":
          return ReportPeriod.Quarterly;
        case "4":
          return ReportPeriod.Monthly;
        case "5":
          return ReportPeriod.Daily;
        default:
          throw new Exception("did not recognize reporting period: " + period);
      }
    }

    private DataBreakout AssignDataBreakoutPeriod(string breakout)
    {
      switch (breakout)
      {
        case "1":
          return DataBreakout.Annual;
        case "2":
          return DataBreakout.Quarterly;
        case "3":
          return DataBreakout.Monthly;
        case "4":
          return DataBreakout.Daily;
        default:
          throw new Exception("did not recognize data break out period: " + breakout);
      }
    }
  }

  public class AatrixFormsReader
  {
    private System.Collections.Generic.List<AatrixForm> allForms = new System.Collections.Generic.List<AatrixForm>();

    /// <summary>
    /// Adds to the list without clearing it, so a second call stores every form twice. A malformed
    /// line throws partway through, and the lines read before it stay in the list.
    /// </summary>
    public void ReadForms(string pathToAatrixForms)
    {
      using (StreamReader sr = new StreamReader(pathToAatrixForms))
      {
        string line = string.Empty;
        while ((line = sr.ReadLine()) != null)
        {
          allForms.Add(new AatrixForm(line));
        }
        sr.Close();
      }
    }

    public System.Collections.Generic.List<AatrixForm> GetFederalPayrollForms()
    {
      // Federal forms are the entries whose State field is "FE", and they pass through the same
      // filters as state forms.
      return GetStatePayrollForms("FE");
    }

    public System.Collections.Generic.List<AatrixForm> GetStatePayrollForms(string state)
    {
      System.Collections.Generic.List<AatrixForm> forms = new System.Collections.Generic.List<AatrixForm>();

      foreach (AatrixForm f in allForms)
      {
        // The state comparison is exact and case-sensitive.
        if (f.State == state)
        {
          //To avoid having ability to fill them out.
          if (f.FormType != FormType.l099)
          {
            if (f.FormType != FormType.SalesTax)
            {
              // Work on a copy, so the blank-form rewrite below affects only the returned list.
              AatrixForm form = new AatrixForm(f);
              //If the form is one of these three blank tax forms, they will be allowed to print.
              //They won't really prompt for data anyway.
              if (f.FormName == "I-9_FORM" || f.FormName == "W-4_FORM" || f.FormName == "W-5_FORM")
              {
                form.FormType = FormType.BlankForm;
                form.ReportingPeriod = ReportPeriod.None;
                //Append a note to the description.
                form.Description += "\n\nPRINTS A BLANK FORM WITH ONLY YOUR COMPANY INFORMATION FILLED IN.";
              }

              // These four names are left out here and returned only by GetCanadianPayrollForms,
              // so both name lists must be kept in step.
              if (f.FormName != "ROE" && f.FormName != "T4_EMP_INSTRUCTIONS" && f.FormName != "T4_EMPLOYEE_FORM" && f.FormName != "T4_SUMMARY_FORM")
                forms.Add(form);
            }
          }
        }
      }
      return forms;
    }

    public System.Collections.Generic.List<AatrixForm> GetFederal1099Forms()
    {
      return GetState1099Forms("FE");
    }

    public System.Collections.Generic.List<AatrixForm> GetState1099Forms(string state)
    {
      System.Collections.Generic.List<AatrixForm> forms = new System.Collections.Generic.List<AatrixForm>();

      foreach (AatrixForm f in allForms)
      {
        if (f.State == state)
        {
          // Returns exactly the 1099-type forms that the payroll query drops.
          if (f.FormType == FormType.l099)
          {
            forms.Add(new AatrixForm(f));
          }
        }
      }
      return forms;
    }

    public System.Collections.Generic.List<AatrixForm> GetCanadianPayrollForms()
    {
      System.Collections.Generic.List<AatrixForm> forms = new System.Collections.Generic.List<AatrixForm>();

      foreach (AatrixForm f in allForms)
      {
        // Chooses forms by name alone, whatever their State or FormType.
        if (f.FormName == "ROE" || f.FormName == "T4_EMP_INSTRUCTIONS" || f.FormName == "T4_EMPLOYEE_FORM" || f.FormName == "T4_SUMMARY_FORM")
        {
          forms.Add(new AatrixForm(f));
        }
      }

      return forms;
    }
  }
}
