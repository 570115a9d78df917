/*
 * Template1 is 1, so each value equals its template number.
 */
namespace Galralio.Core.Enums;

public enum StoryDesignPattern
{
    Template1 = 1,
    Template2,
    Template3,
    Template4,
    Template5
}
