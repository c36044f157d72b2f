/*
 * Employee users over BaseService on the User table, with the global salt read from settings for
 * password hashing; Block edits only the Status field.
 */
using AutoMapper;
using BLL.DTO.Employees;
using BLL.Helpers;
using BLL.Interfaces;
using DAL;
using Microsoft.Extensions.Options;
using Web.Infrastructure.Settings;

namespace BLL.Services;

public class EmployeeService : BaseService<User>, IEmployeeService
{
    private readonly AppSettings _settings;

    public EmployeeService(AppDbContext db, IMapper mapper, IOptions<AppSettings> settings) : base(db, mapper)
    {
        _settings = settings.Value;
    }

    /// <summary>
    /// Returns only users whose Role is Employee, so landlords are left out.
    /// </summary>
    public Task<IEnumerable<EmployeeDTO>> GetAll() => GetAllWhere<EmployeeDTO>(x => x.Role == Role.Employee);

    public Task<EmployeeDTO> GetById(int id) => Find<EmployeeDTO>(id);

    public Task Create(EmployeeCreateDTO item)
    {
        // The hash overwrites the caller's plain password in this DTO before mapping, so only the
        // hash reaches User.Password.
        item.Password = HashHelper.HashPassword(item.Password, _settings.GlobalSalt);
        return Add(item);
    }

    public Task Update(EmployeeUpdateDTO item) => Change(item.Id, item);

    public async Task Block(int id, bool blocked)
    {
        var user = await _db.Users.FindAsync(id);
        if (user == null)
            return;
        user.Status = blocked ? UserStatus.Blocked : UserStatus.Active;
        await _db.SaveChangesAsync();
    }
}
