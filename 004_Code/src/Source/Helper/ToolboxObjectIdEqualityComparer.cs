/*
 * Treats two toolbox objects as equal when their Guids match, whatever else differs. Two nulls are
 * equal; a null and a non-null are not.
 */
using System.Collections.Generic;
using Toolbox.Declarations.Objects;

namespace Toolbox.General.Helper
{
   public class ToolboxObjectIdEqualityComparer<T>:IEqualityComparer<T> where T:IToolboxObjectId
   {


      public bool Equals(T x, T y)
      {
         if ((object)x==null&&(object)y==null) return true;
         if ((object)y == null) return false;
         if ((object)x == null) return false;

         return object.Equals(x.Guid, y.Guid);
      }

      public int GetHashCode(T obj)
      {
          // Hashing the Guid alone stays consistent with Equals.
          return obj.Guid.GetHashCode();
      }
      
      
   }
}
