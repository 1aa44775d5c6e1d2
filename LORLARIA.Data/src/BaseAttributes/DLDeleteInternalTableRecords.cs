/*
 * Reports whether a product or checklist is still referenced, and deletes it along with the rows
 * that depend on it; each method opens its own pidevEntities context. checkDependencyRecords walks
 * from project basics to checklist service types, then to their configurations and executions, and
 * returns the first message that applies or an empty string. DeleteRecords maps a type string to
 * one of two delete routines. DeleteProductRecords detaches project basics before removing the
 * product row, while DeleteProductChecklistRecords removes observations, configurations and
 * checklist service types before the product itself. DeleteRecords never calls the dependency
 * check itself.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data.BaseAttributes
{
   /// <summary>
   /// Data Layer class used to DeleteInternal TableRecords like Product and checklists
   /// </summary>
    public class DLDeleteInternalTableRecords : Repository<LORLARIA.Data.PI_TblMasterServiceType>, IDLDeleteInternalTableRecords
    { 
        /// <summary>
        ///  Checks whether product and checklist are used by any projects or not.
        /// </summary>
        /// <param name="id">ID of the Product or Checklist</param>
        /// <returns>Dependency message, or an empty string if there is none.</returns>
        public string checkDependencyRecords(long id,string internalTableType)
        {
            try
            {
                // Counts checklist service types that have configurations but no executions; a
                // nonzero count changes the final message from "Checklist already exists" to
                // "Checklist Configuration already exists".
                int countExecution = 0;
                List<LORLARIA.Data.CH_tblMastserviceType> checklistServiceTypeRecords;
                using (var db = new pidevEntities())
                {
                    // Only project basics that point at this id and whose IsDeleted flag is true
                    // are counted here.
                    var projectBasics = db.CH_tblProjectBasics.Where(a=>a.PIServiceTypeID==id&&a.IsDeleted == true).ToList();
                    // For "Checklist" the project check is skipped and the checklist walk always
                    // runs. For any other type, a single matching project basic ends the method
                    // with "Product already used".
                    if (projectBasics.Count == 0||internalTableType=="Checklist")
                    {
                        // A checklist is looked up by its own ServiceTypeId, whereas a product is
                        // matched through the PIServiceTypeId that its checklist service types
                        // carry.
                        if (internalTableType == "Checklist")
                        {
                            checklistServiceTypeRecords = db.CH_tblMastserviceType.Where(a => a.ServiceTypeId == id).ToList();
                        }
                        else
                        {
                            checklistServiceTypeRecords = db.CH_tblMastserviceType.Where(a => a.PIServiceTypeId == id).ToList();
                        }
                        if (checklistServiceTypeRecords.Count > 0)
                        {
                            foreach (LORLARIA.Data.CH_tblMastserviceType checklistservicetype in checklistServiceTypeRecords)
                            {                               
                                var serviceConfigRecords = db.PI_ChecklistConfiguration.Where(a => a.ServiceTypeID_CH_tblMastServiceType == checklistservicetype.ServiceTypeId).ToList();
                                if (serviceConfigRecords.Count > 0)
                                {                                 
                                    // Any execution for a configured service type stops the scan
                                    // at once, so this message takes precedence over both
                                    // configuration messages whatever the loop order.
                                    var executions = db.PI_ChecklistExecutionDetails.Where(a => a.ServiceTypeID_CH_tblMastServiceType == checklistservicetype.ServiceTypeId).ToList();
                                    if(executions.Count > 0)
                                    {
                                        return "Checklist execution already started";
                                    }
                                    else
                                    {
                                        countExecution = countExecution + 1;
                                    }
                                                                   
                                }
                            }
                            // Example: with two matching service types, one with configurations
                            // and no executions and one with no configurations, countExecution
                            // ends at 1 and the result is "Checklist Configuration already
                            // exists". If neither had configurations, the count stays 0 and
                            // "Checklist already exists" is returned.
                            if (countExecution > 0)
                            {
                                return  "Checklist Configuration already exists";
                            } 
                            else
                            {
                                return  "Checklist already exists";
                            }
                        }
                    }
                    else
                    {
                        return "Product already used";
                    }
                    // This is reached only when no checklist service type matched, so an empty
                    // string means no dependency was found.
                    return "";
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }
      
        /// <summary>
        /// To delete the records of Product and checklist.
        /// </summary>
        public bool DeleteRecords(long ID, string internalTableType)
        {
            // These type strings differ from the ones checkDependencyRecords compares.
            // "Checklists" is passed on as "Checklist", and "ProductsChecklists" takes the product
            // branch of DeleteProductChecklistRecords, which also removes the product row.
            if (internalTableType == "Product")
                DeleteProductRecords(ID);
            else if (internalTableType == "ProductsChecklists")
            {
                DeleteProductChecklistRecords(ID, "ProductsChecklists");
            }
            else if (internalTableType == "Checklists")
            {
                DeleteProductChecklistRecords(ID, "Checklist");
            }
            else
            {
                // An unrecognised type deletes nothing yet still returns true, so the result does
                // not show whether anything was removed; the deleters' own return values are
                // ignored.
                Console.WriteLine("Default case");
            }
            return true;
        }

        /// <summary>
        /// To Delete Product record.
        /// </summary>
        public bool DeleteProductRecords(long id)
        {
            try
            {
                using (var db = new pidevEntities())
                {
                    // Only project basics not marked deleted lose their product reference; they
                    // stay in place with PIServiceTypeID set to null.
                    foreach (LORLARIA.Data.CH_tblProjectBasics projectBasic in db.CH_tblProjectBasics.Where(a => a.PIServiceTypeID == id && a.IsDeleted == false).ToList())

                    {
                        projectBasic.PIServiceTypeID = null;
                    }
                    // The cleared references are saved in their own SaveChanges before the product
                    // row is removed, so the two changes are committed separately.
                    db.SaveChanges();
                    LORLARIA.Data.PI_TblMasterServiceType productService = new PI_TblMasterServiceType();
                    productService = db.PI_TblMasterServiceType.Where(a => a.PIServiceTypeId == id).Select(a => a).FirstOrDefault();
                    db.PI_TblMasterServiceType.Remove(productService);
                    db.SaveChanges();
                    return true;
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// To delete the product and checklist 
        /// </summary>
        public bool DeleteProductChecklistRecords(long id, string internalType)
        {
            try
            {
                using (var db = new pidevEntities())
                {
                    List<LORLARIA.Data.CH_tblMastserviceType> checklistServiceTypeRecords;
                    if (internalType == "Checklist")
                    { 
                        // This uses the same lookup as checkDependencyRecords: ServiceTypeId for a
                        // checklist, PIServiceTypeId for a product.
                        checklistServiceTypeRecords = db.CH_tblMastserviceType.Where(a => a.ServiceTypeId == id).ToList();
                    }
                    else
                    {
                        checklistServiceTypeRecords = db.CH_tblMastserviceType.Where(a => a.PIServiceTypeId == id).ToList();
                    }
                    if (checklistServiceTypeRecords.Count > 0)
                    {
                        foreach (LORLARIA.Data.CH_tblMastserviceType checklistservicetype in checklistServiceTypeRecords)
                        {
                            var serviceConfigRecords = db.PI_ChecklistConfiguration.Where(a => a.ServiceTypeID_CH_tblMastServiceType == checklistservicetype.ServiceTypeId).ToList();
                            if (serviceConfigRecords.Count > 0)
                            {
                                // Observations are removed for each configuration through
                                // DLChecklistObservation, which receives the configuration ID
                                // converted to int, before the configurations themselves are
                                // deleted.
                                for (int records = 0; records < serviceConfigRecords.Count; records++)
                                {
                                    DLChecklistObservation dlobservation = new DLChecklistObservation();
                                    dlobservation.DeleteChecklistObservationByServiceConfiqId(Convert.ToInt32(serviceConfigRecords[records].ID));
                                }
                                // The configurations for each service type are removed and saved
                                // inside the loop, with one SaveChanges per service type that has
                                // any.
                                db.PI_ChecklistConfiguration.RemoveRange(db.PI_ChecklistConfiguration.Where(a => a.ServiceTypeID_CH_tblMastServiceType == checklistservicetype.ServiceTypeId));
                                db.SaveChanges();
                            }
                        }
                    }
                    // Checklist service types are removed only after their configurations. In the
                    // product case the PI_TblMasterServiceType row is removed afterwards, so
                    // "ProductsChecklists" clears both the checklists and the product.
                    if (internalType == "Checklist")
                    {
                        db.CH_tblMastserviceType.RemoveRange(db.CH_tblMastserviceType.Where(a => a.ServiceTypeId == id));
                        db.SaveChanges();
                    }
                    else
                    {
                        db.CH_tblMastserviceType.RemoveRange(db.CH_tblMastserviceType.Where(a => a.PIServiceTypeId == id));
                        db.SaveChanges();
                        LORLARIA.Data.PI_TblMasterServiceType productService = new PI_TblMasterServiceType();
                        productService = db.PI_TblMasterServiceType.Where(a => a.PIServiceTypeId == id).Select(a => a).FirstOrDefault();
                        db.PI_TblMasterServiceType.Remove(productService);
                        db.SaveChanges();
                    }
                    return true;
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }
    }
}
