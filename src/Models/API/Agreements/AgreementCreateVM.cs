/*
 * Create request for an agreement: descriptive fields, start and end as long values, the required
 * flat id and the uploaded files. The controller stores the files before mapping the rest to a
 * DTO.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Http;

namespace Web.Models.API.Agreements
{
    public class AgreementCreateVM
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public AgreementType Type { get; set; }
        public long StartDate { get; set; }
        public long EndDate { get; set; }
        [Required]
        public int FlatId { get; set; }
        public List<IFormFile> Files { get; set; }
    }
}
