/*
 * Business layer for repeat question groups. It converts between
 * LORLARIA.Data.RepeatQuestionsGroup rows and LORLARIA.Entity.RepeatQuestionsGroup objects through
 * the IDLPIRepeatQuestionsGroup data layer created in the constructor. Saving requires a non-blank
 * description, chooses insert or update by ID, and stamps the creation or modification fields with
 * DateTime.Now. Deleting removes an existing row without any dependency check. Web faults pass
 * through unchanged, and other exceptions are wrapped with ExceptionContainer.PIException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using System.ServiceModel.Web;

namespace LORLARIA.Business.Internal_Tables
{
    public class BLRepeatQuestionsGroup
    {
        private readonly IDLPIRepeatQuestionsGroup _IDLPIRepeatQuestion;
        public BLRepeatQuestionsGroup()
        {
            _IDLPIRepeatQuestion = new DLRepeatQuestionsGroup();
        }
        /// <summary>
        /// The search, paging and sorting values go straight to the data layer, and RecordCount is
        /// passed by reference so the value set there reaches the caller. The audit fields are
        /// copied along with ID and Description.
        /// </summary>
        public List<LORLARIA.Entity.RepeatQuestionsGroup> GetAllRepeatQuestionsPaging(string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                return _IDLPIRepeatQuestion.GetAllRepeatQuestions(Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount).Select(a => new LORLARIA.Entity.RepeatQuestionsGroup
                {
                    ID = a.ID,
                    Description = a.Description,
                    CreationDate=a.CreationDate,
                    CreatorUserID=a.CreatorUserID,
                    ModifiedDate=a.ModifiedDate,
                    ModifierUserID=a.ModifierUserID
                }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "GetAllRepeatQuestionsPaging"); }
        }

        public long SaveRepeatQuestions(LORLARIA.Entity.RepeatQuestionsGroup objRepeatQuestions)
        {
            try
            {
                // A description made only of spaces trims to empty and is rejected before any
                // lookup.
                if (objRepeatQuestions.Description.Trim() == string.Empty)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveGasType");
                // A lookup that finds nothing, such as for ID 0, starts from a new row. Only ID
                // and Description are copied from the entity; the audit fields are set below.
                LORLARIA.Data.RepeatQuestionsGroup objDb = _IDLPIRepeatQuestion.GetRepeatQuestionsID(objRepeatQuestions.ID);
                if (objDb == null)
                    objDb = new LORLARIA.Data.RepeatQuestionsGroup();
                objDb.ID = objRepeatQuestions.ID;
                objDb.Description = objRepeatQuestions.Description;

                // Updates set ModifiedDate to local time and keep CreationDate and CreatorUserID
                // as they were loaded. Inserts set the creation fields and null the modifier
                // fields, so a new group reads as never modified.
                if (objDb.ID > 0)
                {
                    objDb.ModifiedDate = DateTime.Now;
                    objDb.ModifierUserID = objRepeatQuestions.ModifierUserID;
                    _IDLPIRepeatQuestion.Update(objDb);
                }
                else
                {
                    objDb.CreationDate = DateTime.Now;
                    objDb.CreatorUserID = objRepeatQuestions.CreatorUserID;
                    objDb.ModifiedDate = null;
                    objDb.ModifierUserID = null;
                    _IDLPIRepeatQuestion.InsertData(objDb);
                }
                return objDb.ID;
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "SaveGasType"); }
        }

        public LORLARIA.Entity.RepeatQuestionsGroup GetRepeatedQuestionbyID(int ID)
        {
            try
            {
                // IDs of zero or below throw before the lookup.
                if (ID > 0)
                {
                    LORLARIA.Data.RepeatQuestionsGroup objRepeatQuestion = _IDLPIRepeatQuestion.GetRepeatQuestionsID(ID);
                    return new LORLARIA.Entity.RepeatQuestionsGroup
                    {
                        ID = objRepeatQuestion.ID,
                        Description = objRepeatQuestion.Description,
                        CreatorUserID=objRepeatQuestion.CreatorUserID,
                        CreationDate=objRepeatQuestion.CreationDate,
                        ModifierUserID=objRepeatQuestion.ModifierUserID,
                        ModifiedDate=objRepeatQuestion.ModifiedDate
                    };
                }
                else
                    throw ExceptionContainer.PIException("Invalid GasType ID", "GetRepeatedQuestionbyID");
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "GetGasTypebyID"); }
        }

        public bool DeleteRepeatedQuestion(int ID)
        {
            try
            {
                LORLARIA.Data.RepeatQuestionsGroup objRepeatQues = new LORLARIA.Data.RepeatQuestionsGroup();
                objRepeatQues = _IDLPIRepeatQuestion.GetRepeatQuestionsID(ID);
                // A missing row throws a translated "Record not Found" fault, so true is the only
                // result that does not throw.
                if (objRepeatQues != null)
                {
                    _IDLPIRepeatQuestion.Remove(objRepeatQues);
                    return true;
                }
                else
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteGasType");
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "DeleteGasType"); }
        }
    }
}
