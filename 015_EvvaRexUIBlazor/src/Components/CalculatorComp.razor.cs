/*
 * A calculator keypad with a read-only display, built in code. Every button click goes through
 * OnButtonClick, which edits the Display string and the pending operator and first operand. "="
 * combines the stored operand with the current display. Each click reports the display to
 * OnValueChanged, and computed results also go to OnResult. With NumericOnly set, only digits, "."
 * and "C" are shown, in a three-column grid, and operator handling is skipped. State lives only in
 * the three private fields and is reset by "C" or after a computed result.
 */
using System.Globalization;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen.Blazor;

namespace EvvaRex.UI.Blazor.Components;

public class CalculatorComp : ComponentBase
{
    [Parameter] public string Style { get; set; } = string.Empty;
    [Parameter] public string ButtonStyle { get; set; } = "width:100%; height:60px; font-size:20px;";

    [Parameter]
    public bool NumericOnly { get; set; } // 👈 Por defecto es false

    /// <summary>
    /// Text shown in the display. "0" counts as an empty entry: a digit replaces it, and an
    /// operator press leaves the stored operand alone while it is shown.
    /// </summary>
    private string Display = "0";
    /// <summary>
    /// Both fields are null when no operation is pending. An operator press sets them together; "C"
    /// or a successful "=" clears them together.
    /// </summary>
    private string? _operator = null;
    private double? _firstValue = null;

    [Parameter]
    public EventCallback<string> OnResult { get; set; }


    [Parameter]
    public EventCallback<string> OnValueChanged { get; set; }

    /// <summary>
    /// The array order is the render order of the buttons in the grid.
    /// </summary>
    private readonly string[] AllButtons = new[]
    {
        "7","8","9","/",
        "4","5","6","*",
        "1","2","3","-",
        "0",".","=","+","C"
    };

    /// <summary>
    /// Filters on each label's first character. Numeric mode keeps 7,8,9,4,5,6,1,2,3,0,".","C":
    /// twelve buttons, four rows of three.
    /// </summary>
    private IEnumerable<string> VisibleButtons => NumericOnly
        ? AllButtons.Where(b => char.IsDigit(b.First()) || b == "." || b == "C")
        : AllButtons;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "calculator-container");
        builder.AddAttribute(2, "style", Style);

        builder.OpenComponent<RadzenTextBox>(3);
        builder.AddComponentParameter(4, "Style", "width:100%; font-size:24px;");
        builder.AddComponentParameter(5, "ReadOnly", true);
        builder.AddComponentParameter(6, "Value", Display);
        // Writes back into Display to complete the binding pair with ValueExpression; the box is
        // read-only, so clicks are the normal way the display changes.
        builder.AddComponentParameter(7, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Display = value));
        builder.AddComponentParameter(8, "ValueExpression", (Expression<Func<string>>)(() => Display));
        builder.CloseComponent();

        // The two branches differ only in grid class and sequence numbers. Toggling NumericOnly
        // therefore makes the diff replace the whole grid rather than patch buttons.
        if (NumericOnly)
        {
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "calculator3col-grid");
            foreach (var btn in VisibleButtons)
            {
                builder.OpenComponent<RadzenButton>(11);
                builder.AddComponentParameter(12, "Text", btn);
                // The foreach variable is fresh on each iteration, so each button's lambda passes
                // its own label.
                builder.AddComponentParameter(13, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnButtonClick(btn)));
                builder.AddComponentParameter(14, "Style", ButtonStyle);
                builder.CloseComponent();
            }
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "calculator-grid");
            foreach (var btn in VisibleButtons)
            {
                builder.OpenComponent<RadzenButton>(17);
                builder.AddComponentParameter(18, "Text", btn);
                builder.AddComponentParameter(19, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnButtonClick(btn)));
                builder.AddComponentParameter(20, "Style", ButtonStyle);
                builder.CloseComponent();
            }
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    private async void OnButtonClick(string value)
    {
        // A digit replaces the initial "0" instead of appending; "." always appends, so "0" then
        // "." gives "0.". Repeated "." is not blocked; such a display is ignored by operators
        // and "=".
        if (double.TryParse(value, out _) || value == ".")
            Display = Display == "0" && value != "." ? value : Display + value;
        else if (value == "C")
        {
            Display = "0";
            _operator = null;
            _firstValue = null;
        }
        else if (!NumericOnly)
        {
            if (value == "=")
            {
                // Parsed with the invariant culture, so the "." decimal key parses under any
                // culture.
                if (_firstValue.HasValue && _operator != null
                    && double.TryParse(Display, NumberStyles.Float, CultureInfo.InvariantCulture, out var second))
                {
                    // Example: first operand 12, operator "/", display "4" gives "3". Division by
                    // zero shows "Error", which fails to parse, so later operators and "=" do
                    // nothing until "C".
                    Display = _operator switch
                    {
                        "+" => (_firstValue.Value + second).ToString(CultureInfo.InvariantCulture),
                        "-" => (_firstValue.Value - second).ToString(CultureInfo.InvariantCulture),
                        "*" => (_firstValue.Value * second).ToString(CultureInfo.InvariantCulture),
                        "/" => second != 0 ? (_firstValue.Value / second).ToString(CultureInfo.InvariantCulture) : "Error",
                        _ => Display
                    };

                    if (OnResult.HasDelegate) //Envío el resultado al componente padre
                        await OnResult.InvokeAsync(Display);

                    // Clearing here makes a second "=" a no-op. The result stays on the display
                    // and becomes the first operand if an operator is pressed next.
                    _operator = null;
                    _firstValue = null;
                }
            }
            else
            {
                // Pressing an operator stores the current display as the first operand and clears
                // the display; a second operator press replaces the pending operator without computing.
                if (double.TryParse(Display, NumberStyles.Float, CultureInfo.InvariantCulture, out var first))
                {
                    // An operator pressed right after another one, with the display still "0",
                    // keeps the stored operand: "5 + *" keeps 5 and switches to "*". A typed "0"
                    // looks the same, so "5 + 0 *" also keeps 5.
                    if (_operator == null || Display != "0")
                        _firstValue = first;
                    _operator = value;
                    Display = "0";
                }
            }
        }
        // Runs after every press, including "C" and presses in numeric mode, and after OnResult
        // when "=" produced a result.
        if (OnValueChanged.HasDelegate) //Envío el resultado al componente padre
            await OnValueChanged.InvokeAsync(Display);
    }
}
