/*
 * Holds a scale: its description, an optional numeric value, display texts, a color code and an
 * optional client key. The constructor starts all six related collections empty, so a new scale
 * can take items at once.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
public partial class PI_TblMastScale
{

    public PI_TblMastScale()
    {

        this.CH_tblMastDiagnostico = new HashSet<CH_tblMastDiagnostico>();

        this.CH_tblServiceExecution = new HashSet<CH_tblServiceExecution>();

        // CH_tblServiceExecution and CH_tblServiceExecution1 are two independent sets of the same
        // type, so one service execution may appear in either or both.
        this.CH_tblServiceExecution1 = new HashSet<CH_tblServiceExecution>();

        this.PI_TblMastRiskFactor = new HashSet<PI_TblMastRiskFactor>();

        this.PI_TblRiskFactorScale = new HashSet<PI_TblRiskFactorScale>();

        this.PI_ChecklistConfiguration = new HashSet<PI_ChecklistConfiguration>();

    }


    public int ScaleId { get; set; }

    public string Description { get; set; }

    public Nullable<decimal> Scale { get; set; }

    public string ReportDisplayText { get; set; }

    public string ReportShortDisplayText { get; set; }

    public string ColorCode { get; set; }

    public Nullable<int> ClientID_CH_tblClientBasic { get; set; }



    public virtual ICollection<CH_tblMastDiagnostico> CH_tblMastDiagnostico { get; set; }

    public virtual ICollection<CH_tblServiceExecution> CH_tblServiceExecution { get; set; }

    public virtual ICollection<CH_tblServiceExecution> CH_tblServiceExecution1 { get; set; }

    public virtual ICollection<PI_TblMastRiskFactor> PI_TblMastRiskFactor { get; set; }

    public virtual ICollection<PI_TblRiskFactorScale> PI_TblRiskFactorScale { get; set; }

    public virtual ICollection<PI_ChecklistConfiguration> PI_ChecklistConfiguration { get; set; }

}
}
