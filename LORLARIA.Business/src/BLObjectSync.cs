/*
 * Pulls a four-level hierarchy (WBS, segment, subsegment, element) from an external enterprise API
 * and stores the missing nodes as PI_Establishment rows under each client entity. LT_WBSObjectSync
 * first reads the client's API configuration rows and gets a token from the row named
 * "GetWBSAuthToken". It then pages through lookup entities 100 at a time and calls "GetWBSDetails"
 * for each entity that has a non-blank SubDescription. The flat response is deduplicated per level
 * and inserted top-down, because each lower level looks up its parent by ERP id among rows that
 * are already stored. Nodes that already exist are skipped, so a rerun adds only new ones.
 */
using PI.Connector.Customer.LT;
using LORLARIA.Data;
using LORLARIA.Entity;
using WELMERIA.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;

namespace LORLARIA.Business
{
    public class BLObjectSync:BaseBusiness
    {
        /// <summary>
        /// Only Element is used in the shown code: its enum name becomes the displayLevel of the
        /// WBS request.
        /// </summary>
        public enum ObjectLevel : int
        {
            WBS = 0,
            Segment = 1,
            Subsegment = 2,
            Element = 3
        }

        /// <summary>
        /// This data-access object is shared by the existence lookups and the inserts for every
        /// level.
        /// </summary>
        private readonly IDLObject _dlObject;


        public BLObjectSync()
        {
            _dlObject = new DLObject();
        }

        /// <summary>
        /// Reruns are expected. A node is inserted only when no stored row has its ERP id, so
        /// repeated syncs do not duplicate rows. Any exception from the helpers ends the whole sync
        /// at the catch below, and the entities that remain are not processed.
        /// </summary>
        public void LT_WBSObjectSync(int clientId)
        {
            try
            {
                #region Variables
                BLEntity objBLEntity = new BLEntity();
                BLEnterpiseAPI objBLEnterpriseAPI = new BLEnterpiseAPI();
                string _entityId = string.Empty;
                string strAuthorizationToken = string.Empty;
                // lstartindex counts pages, not rows. With lrecordCount 250 and page size 100,
                // pages 0, 1 and 2 are read; then 3*100 < 250 is false and the loop stops.
                int lstartindex = 0;
                int lpageSize = 100;
                // GetAllLookupEntity sets this by ref on the first pass. Because the do-while
                // always runs once, page 0 is fetched before the total is known.
                int lrecordCount = 0;
                #endregion

                //Get Enterprise and SSO API Base URI
                List<SSORequest> _lstAPI = GetAPIEnterpriseList(clientId);

                // If no configuration row has this name, Find returns null and
                // GetAPIAuthorizationToken's own catch logs the failure and yields an empty token.
                SSORequest loAuthenticationAPI = _lstAPI.Find(a => a.apiname == "GetWBSAuthToken");

                strAuthorizationToken = GetAPIAuthorizationToken(loAuthenticationAPI);

                //Get WBS from LT Enterprise 1.0
                SSORequest lwbsListingAPI = _lstAPI.Find(a => a.apiname == "GetWBSDetails");

                // Without a "GetWBSDetails" row nothing is synced, and the method returns without
                // logging anything.
                if (lwbsListingAPI != null)
                {
                    // The configured MethodKey is joined to the token with a space. This happens
                    // once, before paging, so the prefix is not added again on each page.
                    strAuthorizationToken = lwbsListingAPI.MethodKey + " " + strAuthorizationToken;

                    do
                    {
                        //Get Client EntityCode
                        foreach (Lookup loEntityCodeList in objBLEntity.GetAllLookupEntity(clientId, _entityId, lstartindex, lpageSize, ref lrecordCount).
                            Where(a => a.SubDescription != null && a.SubDescription.Trim() != "").ToList())
                        {
                            // A failed API call comes back as null (logged inside the helper), and
                            // the check below then skips this entity.
                            List<SSOWBSDetailsResponse> lsWBSDetails = GetWBSFromAPIService(lwbsListingAPI.APIBaseUri, lwbsListingAPI.APIMethod, loEntityCodeList.SubDescription, strAuthorizationToken);

                            #region Split List object - WBS, Segment, SubSegment, Element

                            if (lsWBSDetails != null && lsWBSDetails.Count > 0)
                            {
                                #region WBS
                                // GroupBy plus First keeps the first row for each key. For
                                // example, rows (W1,S1,…) and (W1,S2,…) collapse to a single W1
                                // row. The level blocks must run in this order, WBS through
                                // Element, because each insert resolves its parent from rows
                                // written by the block before it.
                                var lstWBS = lsWBSDetails.GroupBy(x => x.wbs_ID)
                                  .Select(group => group.First()).ToList();

                                //Insert WBS = LT WBS + LT Project
                                InsertObject_WBS(clientId, loEntityCodeList.Value, lstWBS);
                                #endregion

                                #region Segment
                                // The key is the (wbs_ID, segment_ID) pair, but the existence
                                // lookup matches on segment_ID alone. A second pair that reuses a
                                // segment id therefore finds the first row and is not inserted.
                                lstWBS = lsWBSDetails.GroupBy(x => new { x.wbs_ID, x.segment_ID })
                                  .Select(group => group.First()).ToList();

                                //Insert Segment = LT Segment + LT WBS
                                InsertObject_Segment(clientId, loEntityCodeList.Value, lstWBS);
                                #endregion

                                #region SubSegment
                                lstWBS = lsWBSDetails.GroupBy(x => new { x.wbs_ID, x.segment_ID, x.subSegment_ID })
                                  .Select(group => group.First()).ToList();

                                //Insert Estbalishment - SubSegment
                                InsertObject_SubSegment(clientId, loEntityCodeList.Value, lstWBS);
                                #endregion

                                #region Element
                                lstWBS = lsWBSDetails.GroupBy(x => new { x.wbs_ID, x.segment_ID, x.subSegment_ID, x.element_ID })
                                  .Select(group => group.First()).ToList();

                                //Insert Estbalishment - Element
                                InsertObject_Element(clientId, loEntityCodeList.Value, lstWBS);
                                #endregion

                            }
                            #endregion
                        }

                        // Moves on to the next page of entities. The condition then compares rows
                        // already covered with the reported total.
                        lstartindex = lstartindex + 1;
                    } while (lstartindex * lpageSize < lrecordCount);
                }

            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so callers are not told that the sync
                // stopped early.
                Logger.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Inserts root nodes with a null ParentId. A node counts as new when the lookup returns
        /// null or a row whose ID is 0.
        /// </summary>
        private void InsertObject_WBS(int clientId, long entityId, List<SSOWBSDetailsResponse> lstWBS)
        {
            try
            {
                PI_Establishment objEstablishment;

                foreach (SSOWBSDetailsResponse lstobj in lstWBS)
                {
                    //Check Object already exist
                    objEstablishment = GetObjectbyERPId(clientId, entityId, lstobj.wbs_ID);

                    if (objEstablishment == null || objEstablishment.ID == 0)
                    {
                        objEstablishment = new PI_Establishment();
                        objEstablishment.ID = 0;
                        objEstablishment.NameofEstablishment = lstobj.wbsDescription;
                        objEstablishment.ID_PI_Entity = entityId;
                        objEstablishment.Erp_AddressCode = lstobj.wbs_ID;
                        objEstablishment.ParentId = null;

                        InsertObject(objEstablishment);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }                
        }

        /// <summary>
        /// A segment is inserted only after its WBS parent resolves to a stored row with an ID
        /// above 0. Otherwise a trace entry is written and the segment is skipped for this run.
        /// </summary>
        private void InsertObject_Segment(int clientId, long entityId, List<SSOWBSDetailsResponse> lstSegment)
        {
            try
            {
                //Get ParentId
                PI_Establishment objSegment;
                PI_Establishment objWBS;

                foreach (SSOWBSDetailsResponse lstobj in lstSegment)
                {
                    //Check Object already exist
                    objSegment = GetObjectbyERPId(clientId, entityId, lstobj.segment_ID);

                    //New Object
                    if (objSegment == null || objSegment.ID == 0)
                    {
                        //Find Object ParentId
                        objWBS = GetObjectbyERPId(clientId, entityId, lstobj.wbs_ID);

                        // This depends on InsertObject_WBS having run earlier in the same pass, so
                        // that a WBS node new in this run is already stored.
                        if (objWBS != null && objWBS.ID > 0)
                        {
                            objSegment = new PI_Establishment();
                            objSegment.ID = 0;
                            objSegment.NameofEstablishment = lstobj.segmentDescription;
                            objSegment.ID_PI_Entity = entityId;
                            objSegment.Erp_AddressCode = lstobj.segment_ID;
                            objSegment.ParentId = objWBS.ID;

                            InsertObject(objSegment);
                        }
                        else
                        {
                            //Logging of error data while sync - shoule be reviewed manually
                            Logger.TraceLog("Segment Parent Id not availabe in PI DB. WBS_ID: " + lstobj.wbs_ID + " Segment_ID: " + lstobj.segment_ID, "InsertObject_Segment");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This works the same way as the segment step, one level down. The parent is looked up by
        /// segment_ID, and subsegments whose parent is missing are trace-logged and skipped.
        /// </summary>
        private void InsertObject_SubSegment(int clientId, long entityId, List<SSOWBSDetailsResponse> lstSubSegment)
        {
            try
            {
                //Get ParentId
                PI_Establishment objESt;
                PI_Establishment objSeg;

                foreach (SSOWBSDetailsResponse lstobj in lstSubSegment)
                {
                    //Check Object already exist
                    objESt = GetObjectbyERPId(clientId, entityId, lstobj.subSegment_ID);

                    //New Object
                    if (objESt == null || objESt.ID == 0)
                    {
                        //Find Object ParentId
                        objSeg = GetObjectbyERPId(clientId, entityId, lstobj.segment_ID);

                        // This succeeds only for segments that already existed or that
                        // InsertObject_Segment stored in this pass.
                        if (objSeg != null && objSeg.ID > 0)
                        {
                            objESt = new PI_Establishment();
                            objESt.ID = 0;
                            objESt.NameofEstablishment = lstobj.subSegmentDescription;
                            objESt.ID_PI_Entity = entityId;
                            objESt.Erp_AddressCode = lstobj.subSegment_ID;
                            objESt.ParentId = objSeg.ID;

                            InsertObject(objESt);
                        }
                        else
                        {
                            //Logging of error data while sync - shoule be reviewed manually
                            Logger.TraceLog("SubSegment Parent Id not availabe in PI DB. Segment_ID: " + lstobj.segment_ID + " SubSegment_ID: " + lstobj.subSegment_ID, "InsertObject_SubSegment");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This is the last level. An element's parent is its subsegment, looked up by
        /// subSegment_ID, and elements whose parent is missing are trace-logged rather than
        /// inserted.
        /// </summary>
        private void InsertObject_Element(int clientId, long entityId, List<SSOWBSDetailsResponse> lstElement)
        {
            try
            {
                //Get ParentId
                PI_Establishment objESt;
                PI_Establishment objSubSeg;

                foreach (SSOWBSDetailsResponse lstobj in lstElement)
                {
                    //Check Object already exist
                    objESt = GetObjectbyERPId(clientId, entityId, lstobj.element_ID);

                    //New Object
                    if (objESt == null || objESt.ID == 0)
                    {
                        //Find Object ParentId
                        objSubSeg = GetObjectbyERPId(clientId, entityId, lstobj.subSegment_ID);

                        if (objSubSeg != null && objSubSeg.ID > 0)
                        {
                            objESt = new PI_Establishment();
                            objESt.ID = 0;
                            objESt.NameofEstablishment = lstobj.elementDescription;
                            objESt.ID_PI_Entity = entityId;
                            objESt.Erp_AddressCode = lstobj.element_ID;
                            objESt.ParentId = objSubSeg.ID;

                            InsertObject(objESt);
                        }
                        else
                        {
                            //Logging of error data while sync - shoule be reviewed manually
                            Logger.TraceLog("Element Parent Id not availabe in PI DB. SubSegment_ID: " + lstobj.subSegment_ID + " Element_ID: " + lstobj.element_ID, "InsertObject_Element");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This is true only when every character passes char.IsNumber. That test also accepts
        /// non-ASCII digits and characters such as '½', and a null value throws.
        /// </summary>
        bool IsNumeric(string value)
        {
            return value.All(char.IsNumber);
        }

        /// <summary>
        /// Asks for the full hierarchy of one project code, with the display level set to "Element"
        /// and all three id filters left empty. The call blocks on .Result. Any failure, including
        /// a wrapped AggregateException, is logged and turned into null.
        /// </summary>
        private List<SSOWBSDetailsResponse> GetWBSFromAPIService(string apiBaseUri, string apiMethod, string entityCode, string authorizationToken)
        {
            try
            {
                SSOWBSDetailsRequest loRequest = new SSOWBSDetailsRequest();
                loRequest.projectCode = entityCode;
                loRequest.displayLevel = ObjectLevel.Element.ToString();
                loRequest.wbsID_Filter = string.Empty;
                loRequest.segmentID_Filter = string.Empty;
                loRequest.subSegmentID_Filter = string.Empty;

                return APIService.ExecuteAPIList<SSOWBSDetailsResponse>(apiBaseUri, apiMethod, loRequest, authorizationToken).Result;
            }
            catch (Exception ex)
            {
                Logger.ErrorLog(ex);
                return null;
            }

        }

        /// <summary>
        /// Delegates straight to the data layer, which finds a stored object by client, entity and
        /// ERP id. Exceptions go back up to the insert methods.
        /// </summary>
        private PI_Establishment GetObjectbyERPId(int? clientId, long entityId, string erpId)
        {
            try
            {
                return _dlObject.GetObjectbyERPId(clientId, entityId, erpId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stores the object through the shared data-access object and returns the ID read from it
        /// after Add. The callers in this class ignore the returned value.
        /// </summary>
        private long InsertObject(PI_Establishment loObject)
        {
            try
            {
                using (pidevEntities dataContext = new pidevEntities())
                {
                    this._dlObject.Add(loObject);

                    return loObject.ID;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Exchanges the configured user name and password for a token; this request itself sends
        /// no authorization value. A null response and any exception both give an empty string, so
        /// the caller gets no sign of the failure beyond the log.
        /// </summary>
        private string GetAPIAuthorizationToken(SSORequest loAPIKey)
        {
            try
            {
                SSOWBSAuthorizationTokenRequest loRequest = new SSOWBSAuthorizationTokenRequest();
                loRequest.username = loAPIKey.strAuthUserName;
                loRequest.password = loAPIKey.strAuthPassword;

                SSOWBSAuthorizationTokenResponse loResponse = APIService.ExecuteAPIObject<SSOWBSAuthorizationTokenResponse>(loAPIKey.APIBaseUri, loAPIKey.APIMethod, loRequest, string.Empty).Result;

                if (loResponse != null)
                {
                    return loResponse.token;
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorLog(ex);
                return string.Empty;
            }
        }

        #region API Methods

        /// <summary>
        /// Turns each row of the client's enterprise API table into an SSORequest. Only non-null
        /// columns are copied, so a null column leaves that property at its default. A missing
        /// column or a non-numeric code throws, and then the catch logs and returns null instead of
        /// a list.
        /// </summary>
        private List<SSORequest> GetAPIEnterpriseList(int clientId)
        {
            try
            {
                List<SSORequest> getList = new List<SSORequest>();
                BLEnterpiseAPI objbllookup = new BLEnterpiseAPI();
                DataTable dtData = objbllookup.GetEnterpriseAPIDetails(clientId);
                SSORequest loREquest = new SSORequest();

                foreach (DataRow dr in dtData.Rows)
                {
                    // A fresh instance is made for each row, so the list entries are separate
                    // objects rather than one object overwritten again and again.
                    loREquest = new SSORequest();

                    if (!dr.IsNull("AuthCompanyCode"))
                    {
                        // Convert.ToInt32 throws on a value that cannot be converted, and that
                        // ends the whole mapping in the catch below.
                        loREquest.intAuthCompanyCode = Convert.ToInt32(dr["AuthCompanyCode"]);
                    }
                    if (!dr.IsNull("AuthDTcode"))
                    {
                        loREquest.intAuthDTcode = Convert.ToInt32(dr["AuthDTcode"]);
                    }
                    if (!dr.IsNull("AuthUserName"))
                    {
                        loREquest.strAuthUserName = dr["AuthUserName"].ToString();
                    }
                    if (!dr.IsNull("AuthPassword"))
                    {
                        loREquest.strAuthPassword = dr["AuthPassword"].ToString();
                    }
                    if (!dr.IsNull("AuthIPaddress"))
                    {
                        loREquest.strAuthIPaddress = dr["AuthIPaddress"].ToString();
                    }
                    if (!dr.IsNull("APIBaseUri"))
                    {
                        loREquest.APIBaseUri = dr["APIBaseUri"].ToString();
                    }
                    if (!dr.IsNull("APIMethod"))
                    {
                        loREquest.APIMethod = dr["APIMethod"].ToString();
                    }
                    if (!dr.IsNull("APIName"))
                    {
                        loREquest.apiname = dr["APIName"].ToString();
                    }
                    if (!dr.IsNull("VendorCode"))
                    {
                        loREquest.strVendorCode = dr["VendorCode"].ToString();
                    }
                    if (!dr.IsNull("MethodKey"))
                    {
                        loREquest.MethodKey = dr["MethodKey"].ToString();
                    }

                    getList.Add(loREquest);
                }
                return getList;
            }
            catch (Exception ex)
            {
                Logger.ErrorLog(ex);
                return null;
            }
        }

        #endregion
    }
}
