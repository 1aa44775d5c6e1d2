using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    /// <summary>
    /// The unpaged lookups of import types, mail and letter templates, communication jobs,
    /// addresses and invoices. Where a parentId is taken as a product, zero or less means every
    /// product.
    /// </summary>
    public partial class DLLookup : IDLLookup
    {
        public List<Lookup> GetImportType()
        {
            using (pidevEntities context = new pidevEntities())
            {
                return context.PI_ImportType.OrderBy(a => a.Description).Select(a => new Lookup() { Description = a.Description, Value = a.ID }).ToList();
            }
        }

        public List<Lookup> GetEmailTemplate(int clientId, long parentId)
        {
            using (pidevEntities context = new pidevEntities())
            {
                return context.PI_EmailTemplates.Where(ET => ET.ClientID == clientId && (parentId <= 0 || ET.PIServiceTypeId_PI_TblMasterServiceType == parentId))
                    .OrderBy(ET => ET.Description).Select(a => new Lookup() { Description = a.Description, Value = a.ID }).ToList();
            }
        }

        public List<Lookup> GetLetterTemplate(int clientId, long parentId)
        {
            using (pidevEntities context = new pidevEntities())
            {
                return context.CH_tblRelatorioTemplate.Where(RT => RT.ClientID_CH_tblClientBasic == clientId && (parentId <= 0 || RT.PIServiceTypeId == parentId))
                    .OrderBy(RT => RT.Description).Select(a => new Lookup() { Description = a.Description, Value = a.RelatorioTemplateId, IsDefault = a.IsDefault }).ToList();
            }
        }

        /// <summary>
        /// Hands on to DLEmailTemplate.GetMailType, which holds the static/non-static rule.
        /// </summary>
        public List<Lookup> GetMailType(long parentId)
        {
            return new DLEmailTemplate().GetMailType((int)parentId).Select(a => new Lookup() { Description = a.Description, Value = a.ID }).ToList();
        }

        /// <summary>
        /// The client's entity types, each description translated with itself as the fallback; a
        /// parentId above zero keeps the types of the entities linked to that product.
        /// </summary>
        public List<Lookup> GetLetterMailReceiver(int clientId, long parentId, int verticalId, int languageId)
        {
            List<Lookup> lookups = new List<Lookup>();
            using (pidevEntities context = new pidevEntities())
            {
                var query = context.PI_EntityType.Where(ET => ET.ClientID == clientId);
                if (parentId > 0)
                {
                    query = query.Where(ET => context.PI_EntityProduct.Any(EP => EP.PIServiceTypeId_PI_TblMasterServiceType == parentId && EP.PI_Entity.ID_PI_EntityType == ET.ID));
                }
                lookups = query.OrderBy(ET => ET.Description).Select(a => new Lookup() { Description = a.Description, Value = a.ID, Type = a.EntityType }).ToList();
            }
            foreach (Lookup iLookup in lookups)
            {
                iLookup.Description = TranslationLayer.Translation.GetString(clientId, verticalId, languageId, iLookup.Description, iLookup.Description);
            }
            return lookups;
        }

        public List<Lookup> GetPI_AddressType()
        {
            using (pidevEntities context = new pidevEntities())
            {
                return context.PI_AddressType.OrderBy(a => a.Description).Select(a => new Lookup() { Description = a.Description, Value = a.ID }).ToList();
            }
        }

        /// <summary>
        /// Each locality is listed once, with the lowest id of the addresses that name it as its
        /// value; blank localities are left out.
        /// </summary>
        public List<Lookup> GetLocalidade(int clientId)
        {
            using (pidevEntities context = new pidevEntities())
            {
                return context.CH_tblClientAddress.Where(CA => CA.ClientId == clientId && CA.Localidade != null && CA.Localidade.Trim() != "")
                    .GroupBy(CA => CA.Localidade).OrderBy(g => g.Key).Select(g => new Lookup() { Description = g.Key, Value = g.Min(CA => CA.ClientAddressId) }).ToList();
            }
        }

        /// <summary>
        /// The mail types that have an e-mail template for the product parentId.
        /// </summary>
        public List<Lookup> GetInspectionResultMailType(long parentId)
        {
            using (pidevEntities context = new pidevEntities())
            {
                return context.PI_MailType.Where(MT => context.PI_EmailTemplates.Any(ET => ET.ID_PI_MailType == MT.ID && (parentId <= 0 || ET.PIServiceTypeId_PI_TblMasterServiceType == parentId)))
                    .OrderBy(MT => MT.Description).Select(a => new Lookup() { Description = a.Description, Value = a.ID, SubDescription = a.EmailTemplateCode }).ToList();
            }
        }

        /// <summary>
        /// Each job name is listed once, with the lowest id of the jobs that carry it as its value;
        /// a parentId above zero keeps the jobs of that product.
        /// </summary>
        public List<Lookup> GetScheduleName(long parentId)
        {
            using (pidevEntities context = new pidevEntities())
            {
                return context.PI_Jobs_Completed.Where(JC => JC.ScheduleName != null && (parentId <= 0 || JC.PI_TblMasterServiceType.PIServiceTypeId == parentId))
                    .GroupBy(JC => JC.ScheduleName).OrderBy(g => g.Key).Select(g => new Lookup() { Description = g.Key, Value = g.Min(JC => JC.ID) }).ToList();
            }
        }

        /// <summary>
        /// Every transaction type, with its code in SubDescription; parentId is not used.
        /// </summary>
        public List<Lookup> GetTransactionType(long parentId)
        {
            using (pidevEntities context = new pidevEntities())
            {
                return context.PI_TransactionType.OrderBy(TT => TT.Description).Select(a => new Lookup() { Description = a.Description, Value = a.ID, SubDescription = a.Code }).ToList();
            }
        }

        /// <summary>
        /// Entities whose entity type is of the commercial kind ("C"), not deleted; a parentId
        /// above zero keeps those linked to that product.
        /// </summary>
        public List<Lookup> GetComercializadora(long parentId)
        {
            using (pidevEntities context = new pidevEntities())
            {
                var query = from EN in context.PI_Entity
                            join ET in context.PI_EntityType on EN.ID_PI_EntityType equals ET.ID
                            where EN.IsDeleted == false && ET.EntityType == "C"
                            select EN;
                if (parentId > 0)
                {
                    query = query.Where(EN => context.PI_EntityProduct.Any(EP => EP.ID_PI_Entity == EN.ID && EP.PIServiceTypeId_PI_TblMasterServiceType == parentId));
                }
                return query.OrderBy(EN => EN.Name).Select(a => new Lookup() { Description = a.Name, Value = a.ID }).ToList();
            }
        }

        /// <summary>
        /// The active employees who serve the product parentId.
        /// </summary>
        public List<Lookup> GetProductEmployee(long parentId)
        {
            using (pidevEntities context = new pidevEntities())
            {
                return (from EB in context.CH_tblEmployeeBasics
                        from ES in context.CH_tblEmployeeServices
                        where ES.EmployeeId == EB.EmployeeId && EB.IsActive == true && ES.ID_PI_TblMasterServiceType == parentId
                        select EB).Distinct().OrderBy(EB => EB.EmployeeName).Select(a => new Lookup() { Description = a.EmployeeName, Value = a.EmployeeId }).ToList();
            }
        }

        public List<Lookup> GetPaymentMethods()
        {
            using (pidevEntities context = new pidevEntities())
            {
                return context.PI_PaymentMethod.OrderBy(a => a.Description).Select(a => new Lookup() { Description = a.Description, Value = a.ID }).ToList();
            }
        }

        /// <summary>
        /// Every title, with its TitleType in Type.
        /// </summary>
        public List<Lookup> GetAllTitles()
        {
            using (pidevEntities context = new pidevEntities())
            {
                return context.PI_Title.OrderBy(a => a.Description).Select(a => new Lookup() { Description = a.Description, Value = a.ID, Type = a.TitleType }).ToList();
            }
        }
    }
}
