/*
 * Mail type entity with an int ID rather than a long, plus a description, an email template code
 * and an IsStatic flag. Its PI_EmailTemplates collection holds the linked templates and is started
 * empty by the constructor.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_MailType
    {
        public PI_MailType()
        {
            this.PI_EmailTemplates = new HashSet<PI_EmailTemplates>();
        }
    
        public int ID { get; set; }
        public string Description { get; set; }
        public string EmailTemplateCode { get; set; }
        public Nullable<bool> IsStatic { get; set; }
    
        public virtual ICollection<PI_EmailTemplates> PI_EmailTemplates { get; set; }
    }
}
