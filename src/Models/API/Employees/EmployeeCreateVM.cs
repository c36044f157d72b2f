/*
 * Request to create an employee, checked by data annotations: names and position up to 50
 * characters, email and password required, comment up to 200 characters.
 */
using Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Web.Models.API.Employees
{
    public class EmployeeCreateVM
    {

        /// <summary>
        /// A null value passes StringLength, but a supplied value must be 1 to 50 characters long.
        /// </summary>
        [StringLength(50, MinimumLength = 1)]
        public string FirstName { get; set; }

        [StringLength(50, MinimumLength = 1)]
        public string LastName { get; set; }

        [StringLength(50, MinimumLength = 1)]
        public string Position { get; set; }


        [DataType(DataType.EmailAddress)]
        [Required]
        public string Email { get; set; }

        public string PhoneNumber { get; set; }

        [Required]
        public UserStatus Status { get; set; }

        [Required]
        public Role Role = Role.Employee;

        [Required]
        [StringLength(50, MinimumLength = 1)]
        public string Password { get; set; }

        [StringLength(200)]
        public string Comment { get; set; }
    }
}
