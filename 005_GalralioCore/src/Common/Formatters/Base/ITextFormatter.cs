/*
 * Contract that turns a TextFormatterRequest into a TextFormatterResult through one Format call.
 */
namespace Galralio.Core.Common.Formatters.Base;

public interface ITextFormatter
{
    TextFormatterResult Format(TextFormatterRequest request);
}
