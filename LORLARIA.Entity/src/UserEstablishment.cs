namespace LORLARIA.Entity
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Data.Entity.Spatial;
	
	public partial class UserEstablishment
	{
	    public long ID { get; set; }
	    /// <summary>
	    /// Same shape as UserEntity, but it points to an
	    /// establishment.
	    /// </summary>
	    public int EmployeeId_CH_tblEmployeeBasics { get; set; }
	    public long ID_PI_Establishment { get; set; }
	    public int CreatorUserId { get; set; }
	    public System.DateTime CreationDate { get; set; }
	}
}
