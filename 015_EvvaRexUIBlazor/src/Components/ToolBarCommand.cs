/*
 * Describes one toolbar button: an icon, a Radzen button style, a disabled flag and one handler,
 * which may be an EventCallback, a synchronous Action or a Func<Task>. Each constructor fills
 * exactly one handler slot, and ExecuteAsync later runs whichever slot is set. The Back factories
 * build the navigation button from UiNavigation's shared icon and style values.
 */
using Microsoft.AspNetCore.Components;
using Radzen;
using System;
using System.Threading.Tasks;

namespace EvvaRex.UI.Blazor.Components
{
    public class ToolBarCommand
    {
        #region Ctors
        /// <summary>
        /// Constructors that take no disabled argument leave Disabled false, and none of them sets
        /// Title.
        /// </summary>
        public ToolBarCommand(string icon, ButtonStyle buttonStyle, EventCallback eventCallback)
        {
            Icon = icon;
            ButtonStyle = buttonStyle;
            EventCallback = eventCallback;
        }
        public ToolBarCommand(string icon, ButtonStyle buttonStyle, Func<Task> command,bool disabled)
        {
            Icon = icon;
            ButtonStyle = buttonStyle;
            AsyncAction = command;
            Disabled = disabled;
        }
        public ToolBarCommand(string icon, ButtonStyle buttonStyle, Action action)
        {
            Icon = icon;
            ButtonStyle = buttonStyle;
            Action = action;
        }
        public ToolBarCommand(string icon, ButtonStyle buttonStyle, Action action, bool disabled)
        {
            Icon = icon;
            ButtonStyle = buttonStyle;
            Action = action;
            Disabled = disabled;
        }
        public ToolBarCommand(string icon, ButtonStyle buttonStyle, Func<Task> action)
        {
            Icon = icon;
            ButtonStyle = buttonStyle;
            AsyncAction = action;
        }
        public ToolBarCommand(string icon, ButtonStyle buttonStyle, Microsoft.AspNetCore.Components.EventCallback command, bool disabled)
        {
            Icon = icon;
            ButtonStyle = buttonStyle;
            EventCallback = command;
            Disabled = disabled;
        }
        /// <summary>
        /// The callback comes before the style here, so the style can be left out and defaults to
        /// Primary.
        /// </summary>
        public ToolBarCommand(string icon, EventCallback commandCallBack, ButtonStyle buttonStyle = ButtonStyle.Primary)
        {
            Icon = icon;
            ButtonStyle = buttonStyle;
            EventCallback = commandCallBack;
        }
        #endregion

        #region props
        public string Icon { get; set; }
        public string? Title { get; set; }
        public ButtonStyle ButtonStyle { get; set; }
        public bool Disabled { get; set; }

        /// <summary>
        /// Nullable so ExecuteAsync can tell an assigned callback (HasValue) from an unset one,
        /// since EventCallback itself is a struct.
        /// </summary>
        public EventCallback? EventCallback { get; set; }
        public Action? Action { get; set; }
        public Func<Task>? AsyncAction { get; set; }
        /// <summary>
        /// Runs one handler, checked in the order EventCallback, then Action, then AsyncAction;
        /// with none set it completes without doing anything. Because each constructor sets a
        /// single slot, the order only matters if properties are assigned afterwards.
        /// </summary>
        public async Task ExecuteAsync()
        {
            if (EventCallback.HasValue)
                await EventCallback.Value.InvokeAsync();
            else if (Action != null)
                Action();
            else if (AsyncAction != null)
                await AsyncAction();
        }
        public static ToolBarCommand Back(Action action) => new ToolBarCommand(
            icon: UiNavigation.BackIcon,
            buttonStyle: UiNavigation.BackButtonStyle,
            action: action);
        /// <summary>
        /// The named argument action binds to the Func&lt;Task&gt; constructor by its type, not to
        /// the Action one.
        /// </summary>
        public static ToolBarCommand Back(Func<Task> action) => new ToolBarCommand(
            icon: UiNavigation.BackIcon,
            buttonStyle: UiNavigation.BackButtonStyle,
            action: action);
        public static ToolBarCommand Back(EventCallback callback) => new ToolBarCommand(
            icon: UiNavigation.BackIcon,
            buttonStyle: UiNavigation.BackButtonStyle,
            eventCallback: callback);
        /// <summary>
        /// The named argument command resolves to the EventCallback-and-disabled constructor, not
        /// the Func&lt;Task&gt; one, by argument type.
        /// </summary>
        public static ToolBarCommand Back(EventCallback callback, bool disabled) => new ToolBarCommand(
            icon: UiNavigation.BackIcon,
            buttonStyle: UiNavigation.BackButtonStyle,
            command: callback, 
            disabled: disabled);

        #endregion
    }

    /// <summary>
    /// Constantes para los botones de navegación (Volver)
    /// </summary>
    public static class UiNavigation
    {
        /// <summary>
        /// The Back factories use only BackIcon and BackButtonStyle; BackTitle is left for callers
        /// to put in Title.
        /// </summary>
        public const string BackIcon = "arrow_back";
        public const string BackTitle = "Volver";

        // Estas son propiedades estáticas calculadas para evitar errores de constantes no válidas
        public static ButtonStyle BackButtonStyle => ButtonStyle.Light;
        public static ButtonSize BackButtonSize => ButtonSize.Medium;
    }

}
