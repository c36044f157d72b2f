/*
 * Derived services pass in their entity type and call these helpers, which map DTOs through
 * AutoMapper; every write ends in AppDbContext.SaveChangesAsync, which stamps the time fields.
 */
using System.Linq.Expressions;
using AutoMapper;
using DAL;
using Microsoft.EntityFrameworkCore;

namespace BLL.Services;

// The EF Core work the services share: list, find, add, change and delete the rows of one entity.
public abstract class BaseService<TEntity> where TEntity : class
{
    protected readonly AppDbContext _db;
    protected readonly IMapper _mapper;

    protected BaseService(AppDbContext db, IMapper mapper)
    {
        _db = db;
        _mapper = mapper;
    }

    protected async Task<IEnumerable<TDto>> GetAllWhere<TDto>(Expression<Func<TEntity, bool>> predicate)
    {
        // The predicate stays an expression, so EF Core runs it as SQL.
        return _mapper.Map<IEnumerable<TDto>>(await _db.Set<TEntity>().Where(predicate).ToListAsync());
    }

    protected async Task<TDto> Find<TDto>(int id)
    {
        return _mapper.Map<TDto>(await _db.Set<TEntity>().FindAsync(id));
    }

    protected async Task Add<TDto>(TDto item)
    {
        _db.Add(_mapper.Map<TEntity>(item));
        await _db.SaveChangesAsync();
    }

    // An unknown id changes nothing.
    protected async Task Change<TDto>(int id, TDto item)
    {
        var entity = await _db.Set<TEntity>().FindAsync(id);
        if (entity == null)
            return;
        // Mapping into the tracked entity marks only the changed fields; entity fields absent from
        // the DTO keep their stored values.
        _mapper.Map(item, entity);
        await _db.SaveChangesAsync();
    }

    /// <summary>
    /// Public, so each derived service fulfils its interface's Delete with it; an unknown id does
    /// nothing.
    /// </summary>
    public async Task Delete(int id)
    {
        var entity = await _db.Set<TEntity>().FindAsync(id);
        if (entity == null)
            return;
        _db.Remove(entity);
        await _db.SaveChangesAsync();
    }
}
