/*
 * Observation carries what was recorded against a question during an execution: observation and
 * alternative text, lists of images, signatures and annexures, multi-line column details, and
 * repeat-question and repeat-level positions. ObservationColumnDetail holds one cell of a
 * multi-line observation, located by column ID and row. ExecutionImages describes one stored image
 * or document and the execution it belongs to.
 */
using System.Collections.Generic;


namespace LORLARIA.Entity
{
    public class Observation
    {
        /// <summary>
        /// The execution detail, level, question and response IDs are nullable, so any of them can
        /// be left unset; TaskID is non-nullable and reads 0 when not assigned.
        /// </summary>
        public long? ExecutionDetailID { get; set; }

        public long? LevelID { get; set; }

        public long? QuestionID { get; set; }

        public long? ResponseID { get; set; }

        public string Observations { get; set; }
        public string Alternativetext { get; set; }
        public List<ExecutionImages> ObservationImages { get; set; }

        public List<ExecutionImages> Signatures { get; set; }

        public bool IsMultiLineObservation { get; set; }

        public List<ObservationColumns> ObservColumns { get; set; }


        public bool IsMultiObservAnswer { get; set; }

        public List<ObservationColumnDetail> ObservColumnDetail { get; set; }

        public long TaskID { get; set; }
        public bool? IsShowAlternateExe { get; set; }

        public bool? IsUploadObservationDocuments { get; set; }
        public string UploadDocumentTo { get; set; }

        public string Guid { get; set; }
        public string ResponseControlId { get; set; }


        /// <summary>
        /// RepeatQuestionId and RepeatLevelId are strings with nullable int orders; RepeatLevelList
        /// uses the same pairing but with a non-nullable order.
        /// </summary>
        public string RepeatQuestionId { get; set; }

        public int? RepeatQuestionOrder { get; set; }

        public string RepeatLevelId { get; set; }

        public int? RepeatLevelOrder { get; set; }

        public List<ExecutionImages> AnnexureDetails { get; set; }
    }

    public class ObservationColumnDetail
    {
        /// <summary>
        /// The constructor sets both strings to empty, so a detail created without assignments
        /// reads as empty strings and row 0 rather than null.
        /// </summary>
        public ObservationColumnDetail()
        {
            ColumnID = string.Empty;
            ObservationText = string.Empty;
            RowId = 0;
        }

        public string ColumnID { get; set; }

        public string ObservationText { get; set; }

        public int RowId { get; set; }
    }


    public class ExecutionImages
    {
        public string ImagePath { get; set; }
        public long ID { get; set; }
        public string ImageName { get; set; }
        public long CheckListExecutionID { get; set; }

        public string DocumentName { get; set; }

        /// <summary>
        /// IsAnnexureReport is a plain bool, so an image is false unless a caller marks it.
        /// </summary>
        public bool IsAnnexureReport { get; set; }
    }
}
