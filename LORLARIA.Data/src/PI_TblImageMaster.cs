/*
 * Describes one image by key, description and file name, with an optional image type held as both
 * ImageTypeId and the PI_TblImageTypeMaster reference.
 */
namespace LORLARIA.Data
{
    using System;
    
public partial class PI_TblImageMaster
{

    public int ImageId { get; set; }

    public string Description { get; set; }

    public Nullable<int> ImageTypeId { get; set; }

    public string ImageFileName { get; set; }



    public virtual PI_TblImageTypeMaster PI_TblImageTypeMaster { get; set; }

}
}
