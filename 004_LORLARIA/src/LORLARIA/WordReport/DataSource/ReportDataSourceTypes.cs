using System;
using System.Collections.Generic;

namespace LORLARIA.WordReport.DataSource
{
    public class BLCorrectiveActions
    {
    }
    public class BLGetElementsForMappping
    {
    }
    public class BLProjectRelatorio
    {
    }
    public class BLProjectDocuments
    {
    }
    public class BLProjectServiceExecution
    {
    }
    public class BLMastClassification
    {
    }
    public class BLAdHocExecutionImages
    {
    }
    public class BLEquipmentType
    {
    }
    public class BLObservation
    {
    }
    public class BLPhotoManagement
    {
    }
    public class BLProjectObjects
    {
    }
    public class BLProjectSubReport
    {
    }
    public class BLReportFormFields
    {
    }
    public class BlAdHocExecution
    {
    }
    public class BlAnswers
    {
    }
    public class BlBookMarkAnswers
    {
    }
    public class BlCheckListConfiguration
    {
    }
}
