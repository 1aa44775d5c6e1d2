/*
 * Business layer for a support portal that checks user logins, lists users as lookup pairs, and
 * pages, reads, saves and deletes environment records. Each method creates its own data-layer
 * object per call, so no state is held between calls. Fields are copied by hand between the data
 * layer's Support types and Entity.EnvironmentDetails. Most methods share one error pattern: a
 * WebFaultException<ExceptionContainer> is rethrown as it is, and any other exception is wrapped
 * by ExceptionContainer.PIException with the method's name. GetUsers has no try block, so its
 * exceptions pass through unwrapped.
 */
using PI.SupportDL;
using PI.Support;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Web;
using LORLARIA.Entity;
using CH.Business;

namespace LORLARIA.Business
{
    public class BLSupportPortal
    {

        #region "Business Logic Methods -SupportPortal"
        /// <summary>
        /// Returns the matching user's ID. An unknown userId and a wrong password each raise a
        /// separate fault with its own message.
        /// </summary>
        public long ValidateSupportPortalUsers(string userId, string password)
        {
            try
            {
                DLSupportUsers supportUsers = new DLSupportUsers();

                LORLARIA.Support.User supportUser = supportUsers.GetUser(userId);
                if (supportUser == null)
                {
                    // The exception built here passes through the catches below. If it is a
                    // WebFaultException<ExceptionContainer> it is rethrown unchanged; otherwise
                    // the general catch wraps it a second time.
                    throw ExceptionContainer.PIException("Invalid user. Please check the userid", "ValidateSupportPortalUsers");
                }

                // This is plain string inequality, so the check is ordinal and case-sensitive:
                // "Abc" does not match "abc".
                if (supportUser.password != password)
                {
                    throw ExceptionContainer.PIException("Invalid password. Please check the password", "ValidateSupportPortalUsers");
                }

                return supportUser.ID;

            }
            catch (WebFaultException<ExceptionContainer> fe)
            {
                // Rethrowing here keeps an already-built fault from being wrapped again by the
                // general catch below.
                throw fe;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "ValidateSupportPortalUsers");
            }
        }

        /// <summary>
        /// Each user becomes a Lookup with UserId as the Description shown to the caller and ID as
        /// the Value.
        /// </summary>
        public List<Lookup> GetUsers()
        {
            DLSupportUsers supportUsers = new DLSupportUsers();

            return supportUsers.GetUsers().Select(a => new Lookup { Description = a.UserId, Value = a.ID }).ToList();
        }

        /// <summary>
        /// recordCount is passed by ref straight to the data layer, so any count it writes reaches
        /// the caller along with the page of rows.
        /// </summary>
        public List<LORLARIA.Entity.EnvironmentDetails> GetUsersEnvironments(long userId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                DLEnvironments dlEnvironments = new DLEnvironments();

                // The filter is lowercased before the query. A null filterCondition throws
                // NullReferenceException here, and the general catch wraps it as a fault.
                return dlEnvironments.GetUsersEnvironments(userId, filterCondition.ToLower(), pageSize, pageIndex, ref recordCount)

                                     .Select(a => new LORLARIA.Entity.EnvironmentDetails
                                     {

                                         ClientCode = a.ClientCode,
                                         ClientName = a.ClientName,
                                         EnvironmentUrl = a.EnvironmentUrl,
                                         EmployeeId = a.EmployeeId,
                                         ID_Users = a.ID_Users,
                                         ID = a.ID,
                                         Username = a.Username,
                                         Password = a.Password,
                                         EnvironemtType = a.EnvironemtType,
                                         Version=a.Version
                                         
                                     }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> fe)
            {
                throw fe;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetUsersEnvironments");
            }
        }

        public LORLARIA.Entity.EnvironmentDetails GetUsersEnvironment(long id)
        {
            try
            {
                DLEnvironments dlEnvironment = new DLEnvironments();

                LORLARIA.Support.Environment environment = dlEnvironment.GetEnvironmentbyId(id);

                LORLARIA.Entity.EnvironmentDetails environmentDetails = new LORLARIA.Entity.EnvironmentDetails();

                // When no environment has this id, the method returns an empty EnvironmentDetails
                // with default values, such as ID 0, rather than null. EmployeeId is not copied
                // here, unlike in the list mapping.
                if (environment != null)
                {
                    environmentDetails.ID = environment.ID;
                    environmentDetails.ID_Users = environment.ID_Users;
                    environmentDetails.Password = environment.Password;
                    environmentDetails.Username = environment.Username;
                    environmentDetails.Version = environment.Version;
                    environmentDetails.ClientCode = environment.ClientCode;
                    environmentDetails.ClientName = environment.ClientName;
                    environmentDetails.EnvironemtType = environment.EnvironemtType;
                    environmentDetails.EnvironmentUrl = environment.EnvironmentUrl;
                    
                }

                return environmentDetails;

            }
            catch (WebFaultException<ExceptionContainer> fe)
            {
                throw fe;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetUsersEnvironment");
            }
        }

        public long SaveEnvironment(LORLARIA.Entity.EnvironmentDetails obj)
        {
            try
            {
                DLEnvironments dlEnvironments = new DLEnvironments();

                LORLARIA.Support.Environment environment = new LORLARIA.Support.Environment();
                {
                    environment.ID = obj.ID;
                    environment.ID_Users = obj.ID_Users;
                    environment.Password = obj.Password;
                    environment.Username = obj.Username;
                    environment.Version = obj.Version;
                    environment.ClientCode = obj.ClientCode;
                    environment.ClientName = obj.ClientName;
                    environment.EnvironemtType = obj.EnvironemtType;
                    environment.EnvironmentUrl = obj.EnvironmentUrl;                    
                };

                // The method returns whatever long value the data layer's save gives back.
                return dlEnvironments.SaveEnvironment(environment);
            }
            catch (WebFaultException<ExceptionContainer> fe)
            {
                throw fe;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveEnvironment");
            }
        }

        /// <summary>
        /// True is returned whenever the delete call does not throw. A failed delete surfaces as a
        /// fault, never as false.
        /// </summary>
        public bool DeleteEnvironment(long id)
        {
            try
            {
                DLEnvironments dlEnvironment = new DLEnvironments();

                dlEnvironment.DeleteEnvironment(id);

                return true;
            }
            catch (WebFaultException<ExceptionContainer> fe)
            {
                throw fe;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteEnvironment");
            }
        }

        #endregion
    }
}
