using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using LORLARIA.Entity;
using PI.TranslationLayer;

namespace LORLARIA.Data {
    /// <summary>
    /// Repository of the links between an external user and an establishment, an entity or a
    /// contact; reads use a fresh context per call, while Add and Update go through the base
    /// repository.
    /// </summary>
    public class DLExternalUsersEntityObject : Repository<PI_ExternalUsers_Entity_Object>,
        IDLExternalUsers_Entity_Object {

        public long InsertData(PI_ExternalUsers_Entity_Object objExternalUsers) //recebe o objeto (cabeçalho de utilizador externo)
        {
            Add(objExternalUsers);  //Apenas adiciona à lista que, quando aceite, faz o submit

            // The ID is read straight after Add, so it only holds the database key if Add saves
            // before returning; otherwise it is still the default value.
            return objExternalUsers.ID;                     //Envia o ID para atribuir na tabela obrigatoriamente relacionada

        }

        public long UpdateData(PI_ExternalUsers_Entity_Object objExternalUsers) //recebe o objeto (cabeçalho de utilizador externo)
        {
           Update(objExternalUsers);  //Apenas atualiza à lista que, quando aceite, faz o submit

            return objExternalUsers.ID;                     //Envia o ID para atribuir na tabela obrigatoriamente relacionada

        }

        /// <summary>
        /// Retorna o utilizador externo de um estabelecimento e contacto.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public PI_ExternalUsers_Entity_Object GetExternalUserbyEstablishmentId(long? id, long? contactId)
        {
            using (var uow = new pidevEntities())
            {
                // Comparing a nullable parameter with == means a null id or contactId does not
                // match rows whose column is NULL in the SQL that is generated, so null lookups
                // return nothing.
                return uow.PI_ExternalUsers_Entity_Object.Where(a => a.ID_PI_Establishment == id && a.ID_PI_Contacts == contactId).FirstOrDefault();
            }
        }

        /// <summary>
        /// Retorna o utilizador externo de uma entidade e contacto.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public PI_ExternalUsers_Entity_Object GetExternalUserbyEntityId(long? id, long? contactId)
        {
            using (var uow = new pidevEntities())
            {
                return uow.PI_ExternalUsers_Entity_Object.Where(a => a.ID_PI_Entity == id && a.ID_PI_Contacts == contactId).FirstOrDefault();
            }
        }

        /// <summary>
        /// Retorna o ID do externalUser de acordo com o estabelecimento a partir do uow.
        /// Descrição: metodo para verificar a existência de PI_External_Users e PI_External_Users_Entity
        /// com determinado estabelecimento e contacto principal.
        /// Se não exister utilizador externo então não pode ser considerado como uma entidad
        /// </summary>
        /// <param name="establishmentId"></param>
        /// <param name="contactId"></param>
        /// <returns></returns>
        public long GetExternalIdByEstablishmentId(long? establishmentId, long? contactId)
        {
            // Returns 0 rather than null when no link matches, so callers must treat 0 as "no
            // external user".
            using (var uow = new pidevEntities())
            {
                var externalUserbyEstablishmentId = uow.PI_ExternalUsers_Entity_Object.Where(a => a.ID_PI_Establishment == establishmentId && a.ID_PI_Contacts == contactId).FirstOrDefault();

                if (externalUserbyEstablishmentId != null)
                {
                    return externalUserbyEstablishmentId.ID_PI_ExternalUsers;
                }
                return 0;
            }
        }

        /// <summary>
        /// Retorna o ID do externalUser de acordo com a entidade,
        /// Descrição: metodo para verificar a existência de PI_External_Users e PI_External_Users_Entity
        /// com determinada entidade e contacto principal.
        /// Se não exister utilizador externo então não pode ser considerado como uma entidad
        /// </summary>
        /// <param name="entityId"></param>
        /// <param name="contactId"></param>
        /// <returns></returns>
        public long GetExternalIdByEntityId(long? entityId, long? contactId)
        {
            using (var uow = new pidevEntities())
            {
                var externalUserbyEntityId = uow.PI_ExternalUsers_Entity_Object.Where(a => a.ID_PI_Entity == entityId && a.ID_PI_Contacts == contactId).FirstOrDefault();

                if (externalUserbyEntityId != null)
                {
                    return externalUserbyEntityId.ID_PI_ExternalUsers; ;
                }
                return 0;
            }
        }

        /// <summary>
        /// Retorna todas as ligações de entidade e objeto de um utilizador externo.
        /// </summary>
        /// <param name="externalUserId"></param>
        /// <returns></returns>
        public List<PI_ExternalUsers_Entity_Object> GetExternalUsersEntityAndObjectById(long? externalUserId)
        {
            // The context is disposed on return, so navigation properties of the returned rows
            // cannot be lazy-loaded afterwards.
            using (var uow = new pidevEntities())
            {
                return uow.PI_ExternalUsers_Entity_Object.Where(a => a.ID_PI_ExternalUsers == externalUserId).ToList();
            }
        }//End of GetExternalUsersEntityAndObjectById


        /// <summary>
        /// Apaga todos os utilizadores do objeto do estabelecimento em questão
        /// </summary>
        /// <param name="establishmentID"></param>
        /// <returns></returns>
        public bool DeleteExternalUsersObjectWhenObjectDelete(long establishmentID)
        {
            using (var uow = new pidevEntities())
            {
                List<PI_ExternalUsers_Entity_Object> list = new List<PI_ExternalUsers_Entity_Object>();
                // Loads every link for the establishment before removing it; with no matches the
                // list is empty, SaveChanges has nothing to do and true is still returned.
                list = uow.PI_ExternalUsers_Entity_Object.Where(a => a.ID_PI_Establishment == establishmentID).ToList();

                uow.PI_ExternalUsers_Entity_Object.RemoveRange(list);
               
                            uow.SaveChanges();

                return true;   
            }
        }//End of DeleteExternalUsersObjectWhenObjectDelete

        /// <summary>
        /// Apaga todos os utilizadores do objeto da entidade em questão
        /// </summary>
        /// <param name="entityID"></param>
        /// <returns></returns>
        public bool DeleteExternalUsersEntityWhenEntityDelete(long entityID)
        {
            using (var uow = new pidevEntities())
            {
                List<PI_ExternalUsers_Entity_Object> list = new List<PI_ExternalUsers_Entity_Object>();
                list = uow.PI_ExternalUsers_Entity_Object.Where(a => a.ID_PI_Entity == entityID).ToList();

                uow.PI_ExternalUsers_Entity_Object.RemoveRange(list);
                uow.SaveChanges();

                    return true;
            }
        }//End of DeleteExternalUsersEntityWhenEntityDelete

        /// <summary>
        /// Apaga todos os utilizadores do objeto/entidade e o contacto em questão.
        /// </summary>
        /// <param name="contactID"></param>
        /// <returns></returns>
        public bool DeleteExternalUsersEntityWhenContactDelete(long contactID)
        {
            using (var uow = new pidevEntities())
            {
                List<PI_ExternalUsers_Entity_Object> list = new List<PI_ExternalUsers_Entity_Object>();
                // The removed links must be saved before the loop below, because the loop's check
                // has to see the remaining links without these ones.
                list = uow.PI_ExternalUsers_Entity_Object.Where(a => a.ID_PI_Contacts == contactID).ToList();

                uow.PI_ExternalUsers_Entity_Object.RemoveRange(list);
                uow.SaveChanges();

                //for para verificar se existem outras ligações ao utilizador externo
                foreach (var item in list)
                {
                    // An external user is deleted only when no other link still points to it. For
                    // example, if user 7 had links 10 and 11 and only link 10 belonged to this
                    // contact, link 11 remains and user 7 is kept.
                    if (uow.PI_ExternalUsers_Entity_Object.Where(a => a.ID_PI_ExternalUsers == item.ID_PI_ExternalUsers && a.ID != item.ID).ToList().Count == 0)
                    {
                        // When one user had several links to the same contact, the list holds that
                        // user more than once, so this call is made again for a user that is
                        // already deleted.
                        DeleteExternalUsersWhenContactDelete(item.ID_PI_ExternalUsers);
                    }
                }

                return true;
            }
        }//End of DeleteExternalUsersEntityWhenContactDelete

        /// <summary>
        /// Deletes the external user row itself in its own context, separate from the caller's
        /// context.
        /// </summary>
        private bool DeleteExternalUsersWhenContactDelete(long ID)
        {
            using (var uow = new pidevEntities())
            {
                PI_ExternalUsers l1 = new PI_ExternalUsers();
                // FirstOrDefault gives null when the user is already gone, and then there is
                // nothing left to remove.
                l1 = uow.PI_ExternalUsers.Where(a => a.Id == ID).FirstOrDefault();

                if (l1 == null)
                {
                    return true;
                }

                uow.PI_ExternalUsers.Remove(l1);
                uow.SaveChanges();

                return true;
            }
        }//End of DeleteExternalUsersWhenContactDelete
    }
}
