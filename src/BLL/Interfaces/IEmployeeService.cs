/*
 * Employee operations; Block switches a user between Blocked and Active, and Login refuses Blocked
 * users.
 */
using BLL.DTO.Employees;

namespace BLL.Interfaces;

public interface IEmployeeService
{
    Task<IEnumerable<EmployeeDTO>> GetAll();
    Task<EmployeeDTO> GetById(int id);
    Task Create(EmployeeCreateDTO item);
    Task Update(EmployeeUpdateDTO item);
    Task Block(int id, bool blocked);
    Task Delete(int id);
}
