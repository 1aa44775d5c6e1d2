/*
 * Plain data holders with public get/set auto-properties and no logic. ClientDetails holds one
 * record's scalar fields and nests lists of QuestionAnwers and ResponceType items. Nothing here is
 * validated or computed, so the code that fills these objects must keep related fields consistent.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.WordReport
{
    /// <summary>
    /// The list properties have no initializers, so each stays null until assigned. Callers must
    /// set a list before adding to it or iterating it.
    /// </summary>
    public class ClientDetails
    {
        public string EntityName { get; set; }
        public int CriticalCount { get; set; }
        public int ClientId { get; set; }
        public string Technicianname { get; set; }
        public string InspectionCode { get; set; }
        public string ChecklistName { get; set; }
        public string Observation { get; set; }
        public string Telephone { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Nullable, so a record can carry no completion date at all.
        /// </summary>
        public DateTime? InspectionCompletedate { get; set; }
        public List<string> Recomendations { get; set; }

        public string technicoImage { get; set; }

        public string RequrenteImage { get; set; }

        public List<QuestionAnwers> criticalQuestions { get; set; }

        public List<QuestionAnwers> nonCriticalQuestions { get; set; }

        public int ExecutedCriticalNegativeCount { get; set; }
        public int ExecutedNonCriticalNegativeCount { get; set; }
        public int pformatype { get; set; }
        /// <summary>
        /// ScaleValue and TotalscaleValue are decimal, but ScalePercentage is double. Deriving one
        /// from the others therefore needs an explicit conversion.
        /// </summary>
        public decimal ScaleValue { get; set; }
        public decimal TotalscaleValue { get; set; }
        public double ScalePercentage { get; set; }
        public string InsepctionResult { get; set; }

        public string Address { get; set; }
        public string PostalCode { get; set; }
        public string Localide { get; set; }
        public string Brand { get; set; }
        public string Model { get; set; }
        public string KM_Car { get; set; }
        public string Plate_NO { get; set; }
        /// <summary>
        /// The date and the time are held as two separate nullable DateTime values, and either may
        /// be null independently.
        /// </summary>
        public DateTime? ProcessInspectionDate { get; set; }
        public DateTime? ProcessInspectionTime { get; set; }
        public long TechnicoId { get; set; }
        public string LicenceNumber { get; set; }
        public string clientName { get; set; }
        public string clientAddress { get; set; }
        public string Ofcania { get; set; }
        public string RequestType { get; set; }
        public string GasType { get; set; }

        public string dbFormatColorH1 { get; set; }
        public string dbFormatColorH2 { get; set; }
        public string dbFormatColorH3 { get; set; }
        public string FontColor { get; set; }

        public int ConformeCount { get; set; }
        public int NonConformeCount { get; set; }
        public int NeutralCount { get; set; }

        /// <summary>
        /// This list of description and count pairs is not tied to ConformeCount, NonConformeCount
        /// or NeutralCount. Nothing keeps them in agreement.
        /// </summary>
        public List<ResponceType> ResponceTypeCount { get; set; }

        public string SectionDescription { get; set; }

        public bool isICarExists { get; set; }

        public string ReportFileName { get; set; }
    }

    /// <summary>
    /// Pairs one question text with one answer text.
    /// </summary>
    public class QuestionAnwers
    {
        public string Questiondesc { get; set; }
        public string Answersdesc { get; set; }
    }

    /// <summary>
    /// Pairs a response description with its count.
    /// </summary>
    public class ResponceType
    {
        public string ResponceTypeDesc { get; set; }
        public int ResponceCount { get; set; }
    }

}
