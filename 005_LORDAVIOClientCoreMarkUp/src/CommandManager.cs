/*
 * Keeps a linear undo history: commands are stored at a cursor, and Undo moves the cursor back and
 * returns the command to reverse.
 */
using Lordavio.Client.Core.MarkUp.ActionCommand;

namespace Lordavio.Client.Core.MarkUp;
public class CommandManager
{
    public IList<CommandBase> _commandList = new List<CommandBase>();
    private int _step = 0;

    public void StartDraw()
    {
        _commandList.Clear();
        _step = 0;
    }

    /// <summary>
    /// Example: with [A,B,C] and _step 2 after one Undo, adding D overwrites C, drops any later
    /// entries and sets _step to 3.
    /// </summary>
    public void AddToCommandList(CommandBase command)
    {
        if (_commandList.Count > _step)
        {
            _commandList[_step] = command;
            while (_step + 1 < _commandList.Count)
                _commandList.RemoveAt(_step + 1);
        }
        else _commandList.Add(command);

        _step++;
    }

    public CommandBase Undo()
    {
        // Returns null on an empty history; an undone entry stays in the list until a new command
        // overwrites it.
        if (_step == 0) return null;

        _step--;

        return _commandList[_step];
    }
}
