/*
 * Links a CH_tblRelatorioTemplate record, by its required int key, to an optional employee, with a
 * long key of its own and references to both.
 */
namespace LORLARIA.Data
{
    using System;
    
public partial class PI_tblRelatorioTemplateUsers
{

    public long ID { get; set; }

    public int RelatorioTemplateId_CH_tblRelatorioTemplate { get; set; }

    public Nullable<int> EmployeeId_CH_tblEmployeeBasics { get; set; }



    public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }

    public virtual CH_tblRelatorioTemplate CH_tblRelatorioTemplate { get; set; }

}
}
