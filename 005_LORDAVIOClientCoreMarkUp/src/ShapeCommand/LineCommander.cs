/*
 * Declares an empty class with no base type and no members.
 */
namespace Lordavio.Client.Core.MarkUp.ShapeCommand;
public class LineCommander
{
}
