/*
 * Holds a fixed table of error models and exposes its "Wrong data" entry, code 102, found by its
 * code.
 */
using System.Linq;

namespace Web.Helpers
{
    public class ErrorHelper
    {
        private readonly ErrorModel[] _codeOferrors =
            {
                new ErrorModel(102, "Wrong data")
            };

        public ErrorModel WrongData
        {
            get
            {
                return _codeOferrors.FirstOrDefault(x => x.Code == 102);
            }
        }
    }
}
