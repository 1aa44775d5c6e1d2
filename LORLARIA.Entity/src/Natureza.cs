/*
 * Holds a Natureza entry: a description, an optional validity duration and type, bookmark text, an
 * optional client and an active flag.
 */
namespace LORLARIA.Entity
{
    public class Natureza
    {
        public int NaturezaId { get; set; }

        public string Description { get; set; }

        public int? ValdidtyDuration { get; set; }

        public string ValdidtyType { get; set; }

        public string BookMarkText { get; set; }

        public int? ClientID { get; set; }

        public bool? IsActive { get; set; }
    }
}
