/*
 * Answers every ISTComponentsConfiguration member with a constant. These cover CSS class strings
 * for breadcrumbs, buttons, form inputs, dropdowns, popups, tabs, tags and the grid, plus fixed
 * tooltip settings. Most input controls follow one pattern: a wrapper class, an input class built
 * on formControlCssClass, a label class built on formLabelCssClass plus st-label, and a help text
 * class built on formTextCssClass plus st-helptext, each ending in a control-specific st- class.
 * Nothing is read at runtime, so every property read returns the same text, and changing a
 * control's look means editing its string here.
 */
using Galbelix.Blazor.Interfaces;

namespace GuestApp.Blazor.Shell.Configurations
{
    /// <summary>
    /// Supplies the CSS classes and tooltip defaults that the Galbelix.Blazor components read
    /// through ISTComponentsConfiguration, so one place decides how every form, dropdown, popup and
    /// grid control looks across the shell.
    /// </summary>
    public class STComponentsConfiguration : ISTComponentsConfiguration
    {
        #region [ Members ]
        /// <summary>
        /// Bootstrap base classes interpolated into the input, label and help text strings of
        /// several controls, so changing one field restyles all controls built on it.
        /// </summary>
        private readonly string formControlCssClass = "form-control";
        private readonly string formLabelCssClass = "form-label";
        private readonly string formTextCssClass = "form-text";
        #endregion

        #region [ Constructors ]
        /// <summary>
        /// The serviceProvider argument is not read, so the instance holds no state beyond the
        /// three readonly fields.
        /// </summary>
        public STComponentsConfiguration(IServiceProvider serviceProvider)
        {
        }
        #endregion

        #region [ Properties ]
        /// <summary>
        /// Breadcrumb and button classes pair a Bootstrap class with an st- class, giving elements
        /// Bootstrap's base styling plus a shell-specific class.
        /// </summary>
        public string BreadcrumbCssClass
        {
            get
            {
                return "breadcrumb st-breadcrumb";
            }
        }

        public string BreadcrumbItemCssClass
        {
            get
            {
                return "breadcrumb-item st-breadcrumb-item";
            }
        }

        public string ButtonCssClass
        {
            get
            {
                return "btn st-button";
            }
        }

        /// <summary>
        /// The button dropdown's button, wrapper and menu carry only st- classes, with no Bootstrap
        /// class.
        /// </summary>
        public string ButtonDropdownButtonCssClass
        {
            get
            {
                return "st-buttondropdown-button";
            }
        }

        public string ButtonDropdownCssClass
        {
            get
            {
                return "st-buttondropdown";
            }
        }

        public string ButtonDropdownMenuCssClass
        {
            get
            {
                return "st-buttondropdown-menu";
            }
        }

        /// <summary>
        /// Checkboxes use Bootstrap's form-check family instead of the form-control pattern,
        /// although the label still adds st-label like other labels.
        /// </summary>
        public string CheckboxCssClass
        {
            get
            {
                return "form-check st-checkbox";
            }
        }

        public string CheckboxHelptextCssClass
        {
            get
            {
                return $"{formTextCssClass} st-helptext st-checkbox-helptext";
            }
        }

        public string CheckboxInputCssClass
        {
            get
            {
                return "form-check-input st-checkbox-input";
            }
        }

        /// <summary>
        /// Left and right variants are separate properties that carry only st- classes.
        /// </summary>
        public string CheckboxInputLeftCssClass
        {
            get
            {
                return "st-checkbox-input-left";
            }
        }

        public string CheckboxInputRightCssClass
        {
            get
            {
                return "st-checkbox-input-right";
            }
        }

        public string CheckboxLabelCssClass
        {
            get
            {
                return "form-check-label st-label st-checkbox-label";
            }
        }

        /// <summary>
        /// Colorpicker follows the shared pattern of wrapper, help text, input and label classes.
        /// </summary>
        public string ColorpickerCssClass
        {
            get
            {
                return "st-colorpicker";
            }
        }

        public string ColorpickerHelptextCssClass
        {
            get
            {
                return $"{formTextCssClass} st-helptext st-colorpicker-helptext";
            }
        }

        public string ColorpickerInputCssClass
        {
            get
            {
                return $"{formControlCssClass} st-colorpicker-input";
            }
        }

        public string ColorpickerLabelCssClass
        {
            get
            {
                return $"{formLabelCssClass} st-label st-colorpicker-label";
            }
        }

        /// <summary>
        /// Datepicker follows the same shared pattern as the colorpicker.
        /// </summary>
        public string DatepickerCssClass
        {
            get
            {
                return "st-datepicker";
            }
        }

        public string DatepickerHelptextCssClass
        {
            get
            {
                return $"{formTextCssClass} st-helptext st-datepicker-helptext";
            }
        }

        public string DatepickerInputCssClass
        {
            get
            {
                return $"{formControlCssClass} st-datepicker-input";
            }
        }

        public string DatepickerLabelCssClass
        {
            get
            {
                return $"{formLabelCssClass} st-label st-datepicker-label";
            }
        }

        public string DropdownCssClass
        {
            get
            {
                return "st-dropdown";
            }
        }

        /// <summary>
        /// Written with literal "form-text" and "form-label" instead of the fields. The text
        /// matches the shared pattern, but an edit to formTextCssClass or formLabelCssClass does
        /// not reach these two strings.
        /// </summary>
        public string DropdownHelptextCssClass
        {
            get
            {
                return "form-text st-helptext st-dropdown-helptext";
            }
        }

        public string DropdownInputCssClass
        {
            get
            {
                return "st-dropdown-input";
            }
        }

        public string DropdownLabelCssClass
        {
            get
            {
                return "form-label st-label st-dropdown-label";
            }
        }

        /// <summary>
        /// Bootstrap's d-flex flex-column lays the menu items out in a vertical flex column.
        /// </summary>
        public string DropdownMenuCssClass
        {
            get
            {
                return "d-flex flex-column st-dropdown-menu";
            }
        }

        public string DropdownMenuItemCssClass
        {
            get
            {
                return "st-dropdown-menu-item";
            }
        }

        /// <summary>
        /// Theme and animation names handed to the dropdown menu; "shift-away" is also the value of
        /// TagsDropdownAnimation.
        /// </summary>
        public string DropdownMenuTheme
        {
            get
            {
                return "dropdown";
            }
        }

        public string DropdownMenuAnimation
        {
            get
            {
                return "shift-away";
            }
        }

        /// <summary>
        /// The floating-label layout uses Bootstrap's form-floating, and the icon inside it has its
        /// own class.
        /// </summary>
        public string FormFloatingCssClass
        {
            get
            {
                return "form-floating";
            }
        }
        public string FormFloatingIconCssClass
        {
            get
            {
                return "form-floating-icon";
            }
        }
        /// <summary>
        /// Classes for icons or images placed left or right inside an input, and for an image
        /// button.
        /// </summary>
        public string FormIconLeftCssClass { get { return "input-icon-left"; } }
        public string FormIconRightCssClass { get { return "input-icon-right"; } }
        public string FormImgLeftCssClass { get { return "input-icon-img-left"; } }
        public string FormImgRightCssClass { get { return "input-icon-img-right"; } }
        public string FormImgBtnCssClass { get { return "input-icon-img"; } }
        /// <summary>
        /// Spinner buttons take their plus and minus glyphs from Font Awesome classes, so the icon
        /// is chosen here and not in markup.
        /// </summary>
        public string FormIncButtonCssClass { get { return "spinner-button inc-button fa-solid fa-plus"; } }
        public string FormDecButtonCssClass { get { return "spinner-button dec-button fa-solid fa-minus"; } }


        /// <summary>
        /// Number input follows the shared wrapper, help text, input and label pattern.
        /// </summary>
        public string NumberInputCssClass
        {
            get
            {
                return "st-numberinput";
            }
        }

        public string NumberInputHelpTextCssClass
        {
            get
            {
                return $"{formTextCssClass} st-helptext st-numberinput-helptext";
            }
        }

        public string NumberInputInputCssClass
        {
            get
            {
                return $"{formControlCssClass} st-numberinput-input";
            }
        }

        public string NumberInputLabelCssClass
        {
            get
            {
                return $"{formLabelCssClass} st-label st-numberinput-label";
            }
        }

        /// <summary>
        /// Popup classes map onto Bootstrap modal sections: modal-content as the container, with
        /// header, body and footer.
        /// </summary>
        public string PopupContentCssClass
        {
            get
            {
                return "modal-body st-popup-content";
            }
        }

        public string PopupCssClass
        {
            get
            {
                return "modal-content st-popup";
            }
        }

        public string PopupFooterCssClass
        {
            get
            {
                return "modal-footer st-popup-footer";
            }
        }

        public string PopupHeaderCssClass
        {
            get
            {
                return "modal-header st-popup-header";
            }
        }

        /// <summary>
        /// d-flex places the price input's children in a row.
        /// </summary>
        public string PriceInputCssClass
        {
            get
            {
                return "d-flex st-priceinput";
            }
        }

        public string PriceInputHelpTextCssClass
        {
            get
            {
                return $"{formTextCssClass} st-helptext st-priceinput-helptext";
            }
        }

        public string PriceInputInputCssClass
        {
            get
            {
                return $"{formControlCssClass} st-priceinput-input";
            }
        }

        public string PriceInputLabelCssClass
        {
            get
            {
                return $"{formLabelCssClass} st-label st-priceinput-label";
            }
        }

        public string SearchFieldCssClass
        {
            get
            {
                return "st-searchfield";
            }
        }

        /// <summary>
        /// The search icon is a Font Awesome magnifying glass plus a search-icon class.
        /// </summary>
        public string SearchFieldIconCssClass
        {
            get
            {
                return "search-icon fa-solid fa-magnifying-glass";
            }
        }

        public string SearchFieldInputCssClass
        {
            get
            {
                return $"{formControlCssClass} st-searchfield-input";
            }
        }

        public string SplitButtonDropdownButtonCssClass
        {
            get
            {
                return "st-splitbuttondropdown-button";
            }
        }

        /// <summary>
        /// The split button wrapper is a Bootstrap btn-group, and its toggle uses Bootstrap's
        /// dropdown-toggle-split.
        /// </summary>
        public string SplitButtonDropdownCssClass
        {
            get
            {
                return "btn-group st-splitbuttondropdown";
            }
        }

        public string SplitButtonDropdownToggleButtonCssClass
        {
            get
            {
                return "dropdown-toggle dropdown-toggle-split st-splitbuttondropdown-togglebutton";
            }
        }

        /// <summary>
        /// Active and inactive tab headers get distinct classes, not one base class plus a
        /// modifier.
        /// </summary>
        public string TabControlActiveTabHeaderCssClass
        {
            get
            {
                return "st-tabcontrol-header-active";
            }
        }

        public string TabControlCssClass
        {
            get
            {
                return "st-tabcontrol";
            }
        }

        public string TabControlInactiveTabHeaderCssClass
        {
            get
            {
                return "st-tabcontrol-header-inactive";
            }
        }

        /// <summary>
        /// Text input follows the shared pattern; text box below has input and label classes but no
        /// help text property.
        /// </summary>
        public string TextInputCssClass
        {
            get
            {
                return "st-textinput";
            }
        }

        public string TextInputHelpTextCssClass
        {
            get
            {
                return $"{formTextCssClass} st-helptext st-textinput-helptext";
            }
        }

        public string TextInputInputCssClass
        {
            get
            {
                return $"{formControlCssClass} st-textinput-input";
            }
        }

        public string TextInputLabelCssClass
        {
            get
            {
                return $"{formLabelCssClass} st-label st-textinput-label";
            }
        }

        public string TextBoxCssClass
        {
            get
            {
                return "st-textbox";
            }
        }

        public string TextBoxInputCssClass
        {
            get
            {
                return $"{formControlCssClass} st-textbox-input";
            }
        }

        public string TextBoxLabelCssClass
        {
            get
            {
                return $"{formLabelCssClass} st-label st-textbox-label";
            }
        }

        /// <summary>
        /// Tooltip defaults: shown on mouse enter above the element with an arrow, hidden on click,
        /// not interactive, and enabled but not visible until triggered. Show and hide delays are
        /// both set to 0 rather than left null.
        /// </summary>
        public Galbelix.Blazor.Enums.TooltipPlacement TooltipPlacement => Galbelix.Blazor.Enums.TooltipPlacement.Top;

        public bool TooltipHideOnClick => true;

        public int TooltipOffset => 8;

        public bool TooltipShowArrow => true;

        public bool TooltipIsInteractive => false;

        public string TooltipTheme => "pms";

        public bool TooltipIsEnabled => true;

        public int TooltipFadeDuration => 200;

        public Galbelix.Blazor.Enums.TooltipTrigger TooltipTrigger => Galbelix.Blazor.Enums.TooltipTrigger.MouseEnter;

        public bool TooltipIsVisible => false;

        public int? TooltipMaxWidth => 350;

        public string TooltipAnimation => "scale";

        public int? TooltipHideDelay => 0;

        public int? TooltipShowDelay => 0;

        public string TagsCssClass => "st-tags-container";

        /// <summary>
        /// Same string as DropdownHelptextCssClass, so tag help text is styled by the dropdown help
        /// text classes.
        /// </summary>
        public string TagsHelptextCssClass => "form-text st-helptext st-dropdown-helptext";

        public string TagsInputCssClass => "st-tag-input";

        public string TagsInputLabelCssClass => "";

        /// <summary>
        /// The add-tag button, editor button and trash, tag and x icons take their glyphs from Font
        /// Awesome classes.
        /// </summary>
        public string TagsInputAddTagButtonCssClass => "st-input-add-tag-button fa-solid fa-plus";

        /// <summary>
        /// Starts with the same btn st-button as ButtonCssClass, then adds border-radius, btn-blue
        /// and w-100 for a full-width button.
        /// </summary>
        public string TagsShowEditorButtonCssClass => "btn st-button border-radius btn-blue w-100";

        public string TagsShowEditorButtonIconCssClass => "fa-solid fa-plus text-left";

        public string TagsShowEditorButtonLabelCssClass => "text-center";

        public string TagsDropdownMenuListCssClass => "";

        /// <summary>
        /// Tag menu items and selected tags reuse st-dropdown-menu-item, so they share styling with
        /// ordinary dropdown menu items.
        /// </summary>
        public string TagsDropdownMenuItemCssClass => "st-dropdown-menu-item st-tag-menu-item";

        public string TagsDropdownMenuItemButtonCssClass => "st-tag-menu-item-button";

        public string TagsDropdownMenuItemButtonIconCssClass => "fa-solid fa-trash-can";

        public string TagsSelectedItemCssClass => "st-dropdown-menu-item ";

        public string TagsSelectedItemIconCssClass => "fa-solid fa-tag";

        public string TagsSelectedItemButtonCssClass => "fa-solid fa-x margin-left-auto";

        public string TagsDropdownTheme => "tag-galbelix";

        public string TagsDropdownAnimation => "shift-away";

        public string TagsInputTextInputCssClass => "w-100";

        public string TagsInputTextInputInputCssClass => "w-100";

        /// <summary>
        /// All seven switch classes are empty strings, so switch parts get no classes from this
        /// configuration.
        /// </summary>
        public string SwitchCssClass => "";

        public string SwitchHelpTextCssClass => "";

        public string SwitchInputCssClass => "";

        public string SwitchInputButtonLeftCssClass => "";

        public string SwitchInputButtonRightCssClass => "";

        public string SwitchInputButtonSelectedCssClass => "";

        public string SwitchLabelCssClass => "";

        /// <summary>
        /// Grid classes carry only st-grid names. The sort icon has one class per state: none,
        /// ascending and descending.
        /// </summary>
        public string GridCssClass => "st-grid";

        public string GridColumnHeaderCssClass => "st-grid-column-header";

        public string GridColumnHeaderTitleCssClass => "st-grid-column-header-title";

        public string GridColumnHeaderSortIconNoneCssClass => "st-grid-column-header-sorticon-none";

        public string GridColumnHeaderSortIconAscendingCssClass => "st-grid-column-header-sorticon-ascending";

        public string GridColumnHeaderSortIconDescendingCssClass => "st-grid-column-header-sorticon-descending";

        public string GridTableCssClass => "st-grid-table";

        public string GridTableHeaderCssClass => "st-grid-table-header";

        public string GridTableBodyCssClass => "st-grid-table-body";

        public string GridTableFooterCssClass => "st-grid-table-footer";

        public string GridColumnRowCellCssClass => "st-grid-column-rowcell";

        /// <summary>
        /// The selected row class is a separate property from the ordinary row class.
        /// </summary>
        public string GridTableBodySelectedRowCssClass => "st-grid-table-body-selectedrow";

        public string GridTableBodyRowCssClass => "st-grid-table-body-row";

        /// <summary>
        /// Empty, like TagsInputLabelCssClass and TagsDropdownMenuListCssClass.
        /// </summary>
        public string CanvasCssClass => "";

        #endregion
    }
}
