/*
 * Records one result of a service type on a project object: a selection flag, a description,
 * observation text and two optional double values. It has references to the project, the object
 * and the service type.
 */
namespace LORLARIA.Data
{
    using System;
    
public partial class PI_TblServiceExecutionResult
{

    public int ServiceresultId { get; set; }

    public Nullable<int> ProjectId { get; set; }

    public Nullable<int> ObjectId { get; set; }

    public Nullable<int> ServiceTypeId { get; set; }

    public string CodeServiceExecution { get; set; }

    public Nullable<bool> IsSelected { get; set; }

    public string Description { get; set; }

    public string Observation { get; set; }

    /// <summary>
    /// RedTypeValue and GreenTypeValue are optional doubles, so null stays distinct from 0.0.
    /// </summary>
    public Nullable<double> RedTypeValue { get; set; }

    public Nullable<double> GreenTypeValue { get; set; }



    public virtual CH_tblProjectBasics CH_tblProjectBasics { get; set; }

    public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }

    public virtual CH_tblProjectObjects CH_tblProjectObjects { get; set; }

}
}
