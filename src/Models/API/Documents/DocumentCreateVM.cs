/*
 * Body for creating a document; only Title is required by validation.
 */
using System.ComponentModel.DataAnnotations;

namespace Web.Models.API.Documents;

public class DocumentCreateVM
{
    [Required]
    public string Title { get; set; }
    public string Description { get; set; }
}
