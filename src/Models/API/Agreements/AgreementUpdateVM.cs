/*
 * Update request with the agreement id and the editable fields. Unlike the create model, it has no
 * flat id and no files.
 */
using System;

namespace Web.Models.API.Agreements
{
    public class AgreementUpdateVM
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public AgreementType Type { get; set; }
        public long StartDate { get; set; }
        public long EndDate { get; set; }
    }
}
