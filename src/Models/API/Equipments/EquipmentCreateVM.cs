/*
 * Create request for equipment: text fields, the required flat id and a list of uploaded files.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Http;

namespace Web.Models.API.Equipments
{
    public class EquipmentCreateVM
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Comment { get; set; }
        [Required]
        public int FlatId { get; set; }
        public List<IFormFile> Files { get; set; }
    }
}
