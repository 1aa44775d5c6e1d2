/*
 * Builds the dashboard's monthly counts of contracts, contract assets or service communications
 * for one company, chosen by input.entity. For each listed year and each month, it runs one SQL
 * COUNT through DBHelper over a one-month CreationDate range. Results are added into one shared
 * list of twelve month entries, so each month's total is the sum of that month across all the
 * years. The month that holds the current UTC time is kept apart as its own entry and returned
 * after the twelve totals.
 */
using LORLARIA.Entity;
using LORLARIA.Entity.Model;
using PI.Message;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.Entity;
using System.Globalization;

namespace LORLARIA.Data
{
    /// <summary>
    /// Builds the monthly counts shown on the dashboard graphs.
    /// </summary>
    public class DLDashboard : IDLDashboard
    {
        /// <summary>
        /// To Graph2 of Dashboard
        /// </summary>
        public List<cr<string, long>> GetGraph2(cr<long, string, string> input)
        {
            // The context stays open for the whole method, but only the Services case queries it.
            // The other cases read through DBHelper.
            using (pidevEntities db = new pidevEntities())
            {
                // Only these years are counted.
                List<string> Years = new List<string>() { "2019", "2020", "2021", "2022", "2023" };
                // Every year in the loops below adds into these same twelve entries. For example,
                // January counts of 4 in one year and 6 in another leave Janeiro at 10.
                List<cr<string, long>> Months = new List<cr<string, long>>() {
                    new cr<string, long> { name =  "Janeiro", count = 0 } , new cr<string, long>{ name = "Fevereiro", count= 0 } , new cr<string, long>{ name = "Março", count= 0 },
                    new cr<string, long> { name = "Abril", count = 0 } , new cr<string, long>{ name = "Maio", count= 0 } , new cr<string, long>{ name = "Junho", count= 0 },
                    new cr<string, long> { name = "Julho", count = 0 } , new cr<string, long>{ name = "Agosto", count= 0 } , new cr<string, long>{ name = "Setembro", count= 0 },
                    new cr<string, long> { name = "Outubro", count = 0 } , new cr<string, long>{ name = "Novembro", count= 0 } , new cr<string, long>{ name = "Dezembro", count= 0 },
                };
                // Holds the current-month entry. It stays empty when no listed year and month
                // contains the current time.
                List<cr<string, long>> curntTmnthYr = new List<cr<string, long>>();
                List<cr<string, long>> Monthanddates = new List<cr<string, long>>();

                // There is no default case, so any other entity value returns the twelve months
                // with count zero.
                switch (input.entity)
                {
                    case "Contracts":
                        foreach (var yr in Years)
                        {
                            // now is read once per year, so every month of that year is tested
                            // against the same instant.
                            DateTime now = DateTime.UtcNow;
                            foreach (var mth in Months)
                            {
                                // A new pt-BR culture is built on every month pass and is used
                                // only to look up month names.
                                System.Globalization.CultureInfo ptBR = new System.Globalization.CultureInfo("pt-BR");
                                // The month number is the month name's position among the pt-BR
                                // month names plus one. For example, "Março" is at index 2, giving
                                // "3-01-2021 00:00:00", which is parsed with the invariant
                                // culture.
                                var start = DateTime.Parse((ptBR.DateTimeFormat.MonthNames.Select(m => m.ToLower())
                                                                      .ToList().IndexOf(mth.name.ToLower()) + 1) + "-01-" + yr + " 00:00:00", System.Globalization.CultureInfo.InvariantCulture);
                                // end is the first day of the next month at 00:00:00. For March 2021 the
                                // range is 2021-03-01T00:00:00 up to, but not including, 2021-04-01T00:00:00.
                                DateTime end = start.AddMonths(1);

                                // Under SQL comparison rules, a row whose ContractStatus is NULL
                                // fails the <> test and is left out. A contract without a matching
                                // planning row is also dropped by the inner join.
                                DataTable DT_CountContract = new DataTable();
                                // Counts contracts that are not marked 'DELETED' for the company,
                                // by CreationDate within the range.
                                string CountContractquery = "select isnull(COUNT(*),0)countData from PI_ContractMaster A join PI_PlanningMaster B on A.ID_PI_PlanningMaster = B.ID where A.ContractStatus <> 'DELETED' and B.Id_CH_tblClientBasic = " + input.companyId + " and A.CreationDate >= '" + start.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture) + "' AND A.CreationDate < '" + end.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture) + "'";
                                // Each call creates a new DBHelper and fills the DataTable through
                                // the out parameter.
                                new DBHelper.DBHelper().GetDataTable(out DT_CountContract, CommandType.Text, CountContractquery);
                                // COUNT with no GROUP BY always yields exactly one row, and isnull
                                // keeps the value non-null, so Rows[0] can be read directly.
                                var count = Convert.ToInt64(DT_CountContract.Rows[0]["countData"]);

                                // The month containing now is reported as its own entry and is not
                                // added to that month's total. For April 2023 the label is "042023
                                // - Abril".
                                if (now.Year == int.Parse(yr) && now > start.ToUniversalTime() && now < end.ToUniversalTime())
                                {
                                    // start and end have an unspecified kind, so ToUniversalTime
                                    // treats them as local server time. The current-month window
                                    // is therefore shifted by the server's UTC offset compared
                                    // with the SQL range.
                                    cr<string, long> curnttyearmnth = new cr<string, long>();
                                    // now.ToString("MM") is the two-digit month of the current
                                    // time, so the label reads month number, year, then the pt-BR
                                    // month name.
                                    curnttyearmnth.name = now.ToString("MM") + yr + " - " + mth.name;
                                    curnttyearmnth.count = count;
                                    curntTmnthYr.Add(curnttyearmnth);
                                }
                                else
                                {
                                    // Every month that does not contain now, in any listed year,
                                    // adds its count to the shared total for that month name.
                                    mth.count += count;
                                }
                            }
                        }
                        break;

                    // Follows the same flow as Contracts, but counts rows of PI_ContractAssets
                    // joined through contract and planning to the company.
                    case "Assets":
                        foreach (var yr in Years)
                        {
                            DateTime now = DateTime.UtcNow;
                            foreach (var mth in Months)
                            {
                                System.Globalization.CultureInfo ptBR = new System.Globalization.CultureInfo("pt-BR");
                                // If a name in Months were not among the pt-BR month names,
                                // IndexOf would give -1 and the month number 0, which
                                // DateTime.Parse rejects with a FormatException.
                                var start = DateTime.Parse((ptBR.DateTimeFormat.MonthNames.Select(m => m.ToLower())
                                                                      .ToList().IndexOf(mth.name.ToLower()) + 1) + "-01-" + yr + " 00:00:00", System.Globalization.CultureInfo.InvariantCulture);
                                DateTime end = start.AddMonths(1);

                                // Only the asset's own CreationDate and Is_Deleted flag filter the
                                // count; the contract's status is not checked.
                                DataTable DT_CountContractAssets = new DataTable();
                                // Counts contract assets that are not deleted for the company, by
                                // asset CreationDate.
                                string CountContractAssetsquery = "select isnull(COUNT(*),0)countData from PI_ContractAssets A join PI_ContractMaster B on A.ID_PI_ContractMaster = B.ID join PI_PlanningMaster C on B.ID_PI_PlanningMaster = C.ID WHERE A.Is_Deleted = 0 and C.Id_CH_tblClientBasic = " + input.companyId + " and A.CreationDate >= '" + start.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture) + "' AND A.CreationDate < '" + end.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture) + "'";
                                new DBHelper.DBHelper().GetDataTable(out DT_CountContractAssets, CommandType.Text, CountContractAssetsquery);
                                var count = Convert.ToInt64(DT_CountContractAssets.Rows[0]["countData"]);

                                // Uses the same current-month test as Contracts, with the same
                                // local-to-UTC shift of start and end.
                                if (now.Year == int.Parse(yr) && now > start.ToUniversalTime() && now < end.ToUniversalTime())
                                {
                                    cr<string, long> curnttyearmnth = new cr<string, long>();
                                    curnttyearmnth.name = now.ToString("MM") + yr + " - " + mth.name;
                                    curnttyearmnth.count = count;
                                    curntTmnthYr.Add(curnttyearmnth);
                                }
                                else
                                {
                                    // The asset count goes into the same Months entries, so the
                                    // list only ever holds totals for one entity per call.
                                    mth.count += count;
                                }
                            }
                        }
                        break;

                    case "Services":
                        // Monthly service counts are queried only when the company has at least
                        // one service communication.
                        var serviceContracts = (from scs in db.PI_ServiceCommunication
                                                join ra in db.PI_ContractAssets on scs.ID_PI_ContractAssets equals ra.ID
                                                join cm in db.PI_ContractMaster on ra.ID_PI_ContractMaster.Value equals cm.ID
                                                join pm in db.PI_PlanningMaster on cm.ID_PI_PlanningMaster equals pm.ID
                                                where pm.Id_CH_tblClientBasic == input.companyId
                                                select new ServiceContracts { ContractIds = ra.ID_PI_ContractMaster.Value }).Distinct().ToList();
                        // serviceContracts only decides whether the loop runs; its distinct
                        // contract ids are not read afterwards. When it is empty, all twelve
                        // counts stay zero and no current-month entry is added.
                        if (serviceContracts.Any())
                        {
                            foreach (var yr in Years)
                            {
                                // As in the other cases, now is taken once per year and compared
                                // with each month's window.
                                DateTime now = DateTime.UtcNow;
                                foreach (var mth in Months)
                                {
                                    System.Globalization.CultureInfo ptBR = new System.Globalization.CultureInfo("pt-BR");
                                    var start = DateTime.Parse((ptBR.DateTimeFormat.MonthNames.Select(m => m.ToLower())
                                                                          .ToList().IndexOf(mth.name.ToLower()) + 1) + "-01-" + yr + " 00:00:00", System.Globalization.CultureInfo.InvariantCulture);
                                    DateTime end = start.AddMonths(1);

                                    DataTable DT_CountContractServices = new DataTable();
                                    // The service count is filtered by the contract's
                                    // CreationDate, not by the communication's date.
                                    string CountContractServicesquery = "select isnull(COUNT(c.ID),0)countData from PI_ServiceCommunication s join PI_ContractAssets a on s.ID_PI_ContractAssets = a.ID join PI_ContractMaster c on a.ID_PI_ContractMaster = c.ID join PI_PlanningMaster p on c.ID_PI_PlanningMaster = p.ID where p.Id_CH_tblClientBasic = " + input.companyId + " and c.CreationDate >= '" + start.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture) + "' AND c.CreationDate < '" + end.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture) + "'";
                                    // The query counts joined communication rows, so a contract
                                    // with three communications adds three to the month the
                                    // contract was created.
                                    new DBHelper.DBHelper().GetDataTable(out DT_CountContractServices, CommandType.Text, CountContractServicesquery);
                                    var count = Convert.ToInt64(DT_CountContractServices.Rows[0]["countData"]);

                                    // The current-month check is identical to the other two cases.
                                    if (now.Year == int.Parse(yr) && now > start.ToUniversalTime() && now < end.ToUniversalTime())
                                    {
                                        cr<string, long> curnttyearmnth = new cr<string, long>();
                                        curnttyearmnth.name = now.ToString("MM") + yr + " - " + mth.name;
                                        curnttyearmnth.count = count;
                                        curntTmnthYr.Add(curnttyearmnth);
                                    }
                                    else
                                    {
                                        // Service counts accumulate across years into the shared
                                        // month entries, like the other cases.
                                        mth.count += count;
                                    }
                                }
                            }
                        }
                        break;
                }

                // The twelve month totals come first, then any current-month entry.
                Monthanddates.AddRange(Months);
                // curntTmnthYr holds at most one entry. Only one year matches now.Year, and that
                // year's monthly windows do not overlap.
                Monthanddates.AddRange(curntTmnthYr);

                // The result always starts with the twelve month entries in calendar order,
                // followed by zero or one current-month entry.
                return Monthanddates;
            }
        }
    }

}
