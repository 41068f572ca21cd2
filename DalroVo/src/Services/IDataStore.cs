/*
 * Generic asynchronous item store: add, update, delete and fetch items by string id, or list them
 * all, optionally forcing a refresh.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DalroVo.Services
{
    public interface IDataStore<T>
    {
        Task<bool> AddItemAsync(T item);
        Task<bool> UpdateItemAsync(T item);
        Task<bool> DeleteItemAsync(string id);
        Task<T> GetItemAsync(string id);
        Task<IEnumerable<T>> GetItemsAsync(bool forceRefresh = false);
    }
}
