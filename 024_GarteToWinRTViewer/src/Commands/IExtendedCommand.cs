using System.Windows.Input;

using GarteTo.WinRT.Viewer.Managing;

namespace GarteTo.WinRT.Viewer.Commands
{
    /// <summary>
    /// Представляет интерфейс для команд, выполняемых при работе с отчетом. 
    /// </summary>
    public interface IExtendedCommand: ICommand
    {
        /// <summary>
        /// Returns true if commands is supported by assigned Report Source. Also see <see cref="IUpdatableCommand.SetIsSupported"/>.
        /// </summary>
        /// <returns>true if command is supported otherwise false.</returns>
        bool GetIsSupported();
    }

    /// <summary>
    /// Represents the methods can update execute state of commands.
    /// </summary>
    public interface IUpdatableCommand : IExtendedCommand
    {
        /// <summary>
        /// Generates events that notifies to ui about execute state chanages.
        /// </summary>
        void UpdateCanExecute();

        /// <summary>
        /// Sets is supported <see cref="IExtendedCommand.GetIsSupported"/>. 
        /// If command is not supported, then ui has to show unavailability of control.
        /// </summary>
        /// <param name="value">true if command is supported by assigned Report Source, otherwise false.</param>
        void SetIsSupported(bool value);
    }
}
