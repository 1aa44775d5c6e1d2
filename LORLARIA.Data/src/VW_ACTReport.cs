/*
 * Read model for one row of the report view. It is made of string columns, two signature strings
 * and ExecutionId, which is the only column that is not a string.
 */
namespace LORLARIA.Data
{
    public partial class VW_ACTReport
    {
        public string C__ServDescon__ { get; set; }
        public string C__MoradaServicos__ { get; set; }
        public string C__CodPostalServicos__ { get; set; }
        public string C__LocalidadeServ__ { get; set; }
        public string C__Telef__ { get; set; }
        public string C__FaxServ__ { get; set; }
        public string C__email__ { get; set; }
        public string C__Empresa__ { get; set; }
        public string C__NIF__ { get; set; }
        public string C__Morada__ { get; set; }
        public string C__CodPostal__ { get; set; }
        public string C__Localidade__ { get; set; }
        public string C__CAE__ { get; set; }
        public string C__EntityTelephone__ { get; set; }
        public string C__EntityFax___ { get; set; }
        public string C__EntityEmail__ { get; set; }
        public string C__NomeTrab__ { get; set; }
        public string C__Nif_Trab__ { get; set; }
        public string C__MoradaTrab__ { get; set; }
        public string C__Cod_PostalTrab__ { get; set; }
        public string C__LocalidadeTRab__ { get; set; }
        public string C__Inspetor__ { get; set; }
        public string Signature_Client { get; set; }
        public string Signature_Inspector { get; set; }
        /// <summary>
        /// Non-nullable, so every row read into this type must carry a value here.
        /// </summary>
        public long ExecutionId { get; set; }
    }
}
