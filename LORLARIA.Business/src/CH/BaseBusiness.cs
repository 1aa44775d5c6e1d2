namespace CH.Business
{
    /// <summary>
    /// The business base as the CH.Business files name it: the same base, with the document types
    /// of the numbering series.
    /// </summary>
    public class BaseBusiness : LORLARIA.Business.BaseBusiness
    {
        /// <summary>
        /// Document types of the numbering series (DocNoManager.DocumentType): the number of a
        /// contract of direct assets and the licence number of a contract asset.
        /// </summary>
        public enum DocumentType
        {
            DirectAssetFormSet,
            LicenseContractAsset
        }
    }
}
