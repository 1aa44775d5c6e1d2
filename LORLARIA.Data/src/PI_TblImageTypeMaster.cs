/*
 * Lists an image type by key and description; its PI_TblImageMaster set starts empty and collects
 * images of this type.
 */
namespace LORLARIA.Data
{
    using System.Collections.Generic;
    
public partial class PI_TblImageTypeMaster
{

    public PI_TblImageTypeMaster()
    {

        this.PI_TblImageMaster = new HashSet<PI_TblImageMaster>();

    }


    public int ImageTypeId { get; set; }

    public string Description { get; set; }



    public virtual ICollection<PI_TblImageMaster> PI_TblImageMaster { get; set; }

}
}
