/*
 * A contract for a translation source: the cultures it offers, a lookup by key, and a key query
 * for one culture. Both methods return object, so callers must cast the result.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Selretec.Translation
{
    public interface ITranslationProvider
    {
        IEnumerable<CultureInfo> Languages { get; }
        object Translate(string key);
        object GetKeys(string key, CultureInfo cultureInfo);
    }
}
