/*
 * Builds, on each call, a fresh list-row visual tree for ResultPage: a ViewCell holding a
 * SwipeView whose content is a six-column Grid of flight details, with one swipe action on each
 * side. LoadDataTemplate first creates every element, then sets properties and bindings
 * leaf-first, and attaches children upward until the ViewCell is complete. All data comes from
 * bindings that have only a path, so values are read from whatever object becomes the cell's
 * BindingContext. The only shared state is the root field: both swipe actions subscribe a handler
 * on that page, so it must be assigned before the method runs.
 */
namespace PriraTia {
    using System;
    using System.Reflection;
    
    
    public partial class ResultPage : global::Xamarin.Forms.ContentPage {
        
        private sealed partial class FirstFlightTemplate {

            /// <summary>
            /// The page that owns the swipe handler. LoadDataTemplate reads it when it wires the
            /// Invoked events, so it must be set before the first call. A null value makes the
            /// method throw a NullReferenceException before any cell is returned. Every cell built
            /// by one instance shares this single page reference, so all rows report their swipes
            /// to the same page object.
            /// </summary>
            internal ResultPage root;
            
            /// <summary>
            /// Returns a new ViewCell typed as object, which matches the Func&lt;object&gt; shape a
            /// DataTemplate takes as its factory. Nothing is cached between calls: every element,
            /// binding and converter service is created anew. Two rows therefore never share views,
            /// and changing a property on one returned cell leaves the others untouched. The body
            /// runs in three phases: create and register every object, configure leaves while
            /// attaching them to parents, then hand the finished SwipeView to the cell.
            /// </summary>
            internal object LoadDataTemplate() {
                
                // Each BindingExtension here holds only a Path, set later, and no Source. Once
                // provided, the binding resolves against the inherited BindingContext. Every bound
                // property in the row therefore reads from the same data item, and a misspelled
                // path simply leaves its target at the default value.
                global::Xamarin.Forms.Xaml.BindingExtension __bindingExtension = new global::Xamarin.Forms.Xaml.BindingExtension();
                // Records where this object is declared in ResultPage.xaml so runtime visual
                // diagnostics can map it back to its markup. The call has no effect on layout or
                // bindings, and every created object below gets the same treatment with its own
                // position.
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__bindingExtension, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 30, 114);
                
                // First of two white spacer boxes that sit on either side of the favourite icon
                // inside the left swipe action. Each box is given a fixed 15-unit width further
                // down.
                global::Xamarin.Forms.BoxView _BoxView = new global::Xamarin.Forms.BoxView();
                // The underscored name and this one refer to the same instance. Registration uses
                // the first name; every later configuration step uses this one. The same pairing
                // repeats for every element in the method.
                global::Xamarin.Forms.BoxView BoxView = _BoxView;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_BoxView, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 32, 54);
                global::Xamarin.Forms.Xaml.BindingExtension __bindingExtension_0 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__bindingExtension_0, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 33, 60);
                
                // Icon shown inside the left swipe action. Its source is bound later to FavSource,
                // so the picture changes with the row's data item rather than being fixed here.
                global::Xamarin.Forms.Image _Image = new global::Xamarin.Forms.Image();
                global::Xamarin.Forms.Image Image = _Image;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_Image, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 33, 54);
                
                global::Xamarin.Forms.BoxView _BoxView_0 = new global::Xamarin.Forms.BoxView();
                global::Xamarin.Forms.BoxView BoxView_0 = _BoxView_0;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_BoxView_0, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 34, 54);
                
                // Horizontal row that lines up spacer, icon and spacer and becomes the content of
                // the left swipe item.
                global::Xamarin.Forms.StackLayout _StackLayout = new global::Xamarin.Forms.StackLayout();
                global::Xamarin.Forms.StackLayout StackLayout = _StackLayout;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_StackLayout, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 31, 50);
                
                // Swipe action placed on the SwipeView's left side. It is the only element here
                // that raises an event into page code.
                global::Xamarin.Forms.SwipeItemView _SwipeItemView = new global::Xamarin.Forms.SwipeItemView();
                global::Xamarin.Forms.SwipeItemView SwipeItemView = _SwipeItemView;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_SwipeItemView, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 30, 46);
                
                // Collection that holds the left swipe action. Its mode is set to Execute further
                // down, before it is attached to the SwipeView.
                global::Xamarin.Forms.SwipeItems _SwipeItems = new global::Xamarin.Forms.SwipeItems();
                global::Xamarin.Forms.SwipeItems SwipeItems = _SwipeItems;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_SwipeItems, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 29, 42);
                global::Xamarin.Forms.Xaml.BindingExtension __bindingExtension_1 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__bindingExtension_1, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 43, 158);
                
                // Six column definitions are created here and added in order further down. A
                // column's index in the Grid is its position in that order, so inserting or
                // reordering one shifts every Grid.Column value assigned to the children.
                global::Xamarin.Forms.ColumnDefinition _ColumnDefinition = new global::Xamarin.Forms.ColumnDefinition();
                global::Xamarin.Forms.ColumnDefinition ColumnDefinition = _ColumnDefinition;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_ColumnDefinition, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 45, 54);
                
                global::Xamarin.Forms.ColumnDefinition _ColumnDefinition_0 = new global::Xamarin.Forms.ColumnDefinition();
                global::Xamarin.Forms.ColumnDefinition ColumnDefinition_0 = _ColumnDefinition_0;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_ColumnDefinition_0, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 46, 54);
                
                global::Xamarin.Forms.ColumnDefinition _ColumnDefinition_1 = new global::Xamarin.Forms.ColumnDefinition();
                global::Xamarin.Forms.ColumnDefinition ColumnDefinition_1 = _ColumnDefinition_1;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_ColumnDefinition_1, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 47, 54);
                
                global::Xamarin.Forms.ColumnDefinition _ColumnDefinition_2 = new global::Xamarin.Forms.ColumnDefinition();
                global::Xamarin.Forms.ColumnDefinition ColumnDefinition_2 = _ColumnDefinition_2;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_ColumnDefinition_2, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 48, 54);
                
                global::Xamarin.Forms.ColumnDefinition _ColumnDefinition_3 = new global::Xamarin.Forms.ColumnDefinition();
                global::Xamarin.Forms.ColumnDefinition ColumnDefinition_3 = _ColumnDefinition_3;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_ColumnDefinition_3, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 49, 54);
                
                global::Xamarin.Forms.ColumnDefinition _ColumnDefinition_4 = new global::Xamarin.Forms.ColumnDefinition();
                global::Xamarin.Forms.ColumnDefinition ColumnDefinition_4 = _ColumnDefinition_4;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_ColumnDefinition_4, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 50, 54);
                
                // Two rows are defined. The first gets zero height and exists so the colour stripe
                // can span both rows while all other content sits in the second row.
                global::Xamarin.Forms.RowDefinition _RowDefinition = new global::Xamarin.Forms.RowDefinition();
                global::Xamarin.Forms.RowDefinition RowDefinition = _RowDefinition;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_RowDefinition, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 53, 54);
                
                global::Xamarin.Forms.RowDefinition _RowDefinition_0 = new global::Xamarin.Forms.RowDefinition();
                global::Xamarin.Forms.RowDefinition RowDefinition_0 = _RowDefinition_0;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_RowDefinition_0, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 54, 54);
                global::Xamarin.Forms.Xaml.BindingExtension __bindingExtension_2 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__bindingExtension_2, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 57, 104);
                
                // Vertical colour stripe at the left edge of the row. Its colour comes from
                // MarkColor, the same source that drives the seat badge border and seat text
                // colour.
                global::Xamarin.Forms.BoxView _BoxView_1 = new global::Xamarin.Forms.BoxView();
                global::Xamarin.Forms.BoxView BoxView_1 = _BoxView_1;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_BoxView_1, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 57, 50);
                global::Xamarin.Forms.Xaml.BindingExtension __bindingExtension_3 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__bindingExtension_3, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 60, 60);
                
                // Airline logo image placed above the marketing-name label in column 1.
                global::Xamarin.Forms.Image _Image_0 = new global::Xamarin.Forms.Image();
                global::Xamarin.Forms.Image Image_0 = _Image_0;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_Image_0, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 60, 54);
                global::Xamarin.Forms.Xaml.BindingExtension __bindingExtension_4 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__bindingExtension_4, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 61, 144);
                
                // Label under the logo, bound to MarketingName.
                global::Xamarin.Forms.Label _Label = new global::Xamarin.Forms.Label();
                global::Xamarin.Forms.Label Label = _Label;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_Label, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 61, 54);
                
                // Vertical stack that groups the logo and its name label into Grid column 1.
                global::Xamarin.Forms.StackLayout _StackLayout_0 = new global::Xamarin.Forms.StackLayout();
                global::Xamarin.Forms.StackLayout StackLayout_0 = _StackLayout_0;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_StackLayout_0, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 59, 50);
                
                // First span of the departure label. The spans are added in the order configured
                // below, and that order fixes the order of the text lines.
                global::Xamarin.Forms.Span _Span = new global::Xamarin.Forms.Span();
                global::Xamarin.Forms.Span Span = _Span;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_Span, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 67, 62);
                global::Xamarin.Forms.Xaml.BindingExtension __bindingExtension_5 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__bindingExtension_5, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 68, 67);
                
                global::Xamarin.Forms.Span _Span_0 = new global::Xamarin.Forms.Span();
                global::Xamarin.Forms.Span Span_0 = _Span_0;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_Span_0, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 68, 62);
                
                global::Xamarin.Forms.Span _Span_1 = new global::Xamarin.Forms.Span();
                global::Xamarin.Forms.Span Span_1 = _Span_1;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_Span_1, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 69, 62);
                global::Xamarin.Forms.Xaml.BindingExtension __bindingExtension_6 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__bindingExtension_6, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 70, 67);
                
                global::Xamarin.Forms.Span _Span_2 = new global::Xamarin.Forms.Span();
                global::Xamarin.Forms.Span Span_2 = _Span_2;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_Span_2, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 70, 62);
                
                global::Xamarin.Forms.Span _Span_3 = new global::Xamarin.Forms.Span();
                global::Xamarin.Forms.Span Span_3 = _Span_3;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_Span_3, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 71, 62);
                global::Xamarin.Forms.Xaml.BindingExtension __bindingExtension_7 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__bindingExtension_7, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 72, 67);
                
                global::Xamarin.Forms.Span _Span_4 = new global::Xamarin.Forms.Span();
                global::Xamarin.Forms.Span Span_4 = _Span_4;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_Span_4, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 72, 62);
                
                // Container for the six departure-side spans. It is assigned to Label_0 only after
                // all spans are added.
                global::Xamarin.Forms.FormattedString _FormattedString = new global::Xamarin.Forms.FormattedString();
                global::Xamarin.Forms.FormattedString FormattedString = _FormattedString;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_FormattedString, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 66, 58);
                
                // Departure label in Grid column 2. It displays the spans rather than a single
                // Text value.
                global::Xamarin.Forms.Label _Label_0 = new global::Xamarin.Forms.Label();
                global::Xamarin.Forms.Label Label_0 = _Label_0;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_Label_0, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 64, 50);
                
                // Fixed plane picture shown above the duration in column 3. Unlike the other
                // images, its source is a constant file name rather than a binding.
                global::Xamarin.Forms.Image _Image_1 = new global::Xamarin.Forms.Image();
                global::Xamarin.Forms.Image Image_1 = _Image_1;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_Image_1, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 78, 54);
                global::Xamarin.Forms.Xaml.BindingExtension __bindingExtension_8 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__bindingExtension_8, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 79, 146);
                
                global::Xamarin.Forms.Label _Label_1 = new global::Xamarin.Forms.Label();
                global::Xamarin.Forms.Label Label_1 = _Label_1;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_Label_1, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 79, 54);
                
                // Vertical stack for column 3 that holds the plane picture and the duration label.
                global::Xamarin.Forms.StackLayout _StackLayout_1 = new global::Xamarin.Forms.StackLayout();
                global::Xamarin.Forms.StackLayout StackLayout_1 = _StackLayout_1;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_StackLayout_1, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 77, 50);
                global::Xamarin.Forms.Xaml.BindingExtension __bindingExtension_9 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__bindingExtension_9, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 85, 67);
                
                // First span of the arrival label. Unlike the departure side, this first line
                // carries bound text (NextDay) rather than a constant.
                global::Xamarin.Forms.Span _Span_5 = new global::Xamarin.Forms.Span();
                global::Xamarin.Forms.Span Span_5 = _Span_5;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_Span_5, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 85, 62);
                
                global::Xamarin.Forms.Span _Span_6 = new global::Xamarin.Forms.Span();
                global::Xamarin.Forms.Span Span_6 = _Span_6;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_Span_6, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 86, 62);
                global::Xamarin.Forms.Xaml.BindingExtension __bindingExtension_10 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__bindingExtension_10, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 87, 67);
                
                global::Xamarin.Forms.Span _Span_7 = new global::Xamarin.Forms.Span();
                global::Xamarin.Forms.Span Span_7 = _Span_7;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_Span_7, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 87, 62);
                
                global::Xamarin.Forms.Span _Span_8 = new global::Xamarin.Forms.Span();
                global::Xamarin.Forms.Span Span_8 = _Span_8;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_Span_8, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 88, 62);
                global::Xamarin.Forms.Xaml.BindingExtension __bindingExtension_11 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__bindingExtension_11, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 89, 67);
                
                global::Xamarin.Forms.Span _Span_9 = new global::Xamarin.Forms.Span();
                global::Xamarin.Forms.Span Span_9 = _Span_9;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_Span_9, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 89, 62);
                
                global::Xamarin.Forms.Span _Span_10 = new global::Xamarin.Forms.Span();
                global::Xamarin.Forms.Span Span_10 = _Span_10;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_Span_10, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 90, 62);
                global::Xamarin.Forms.Xaml.BindingExtension __bindingExtension_12 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__bindingExtension_12, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 91, 67);
                
                global::Xamarin.Forms.Span _Span_11 = new global::Xamarin.Forms.Span();
                global::Xamarin.Forms.Span Span_11 = _Span_11;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_Span_11, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 91, 62);
                
                // Container for the six arrival-side spans. It is filled and then assigned to
                // Label_2 further down.
                global::Xamarin.Forms.FormattedString _FormattedString_0 = new global::Xamarin.Forms.FormattedString();
                global::Xamarin.Forms.FormattedString FormattedString_0 = _FormattedString_0;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_FormattedString_0, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 84, 58);
                
                // Arrival label in Grid column 4, built the same way as the departure label in
                // column 2.
                global::Xamarin.Forms.Label _Label_2 = new global::Xamarin.Forms.Label();
                global::Xamarin.Forms.Label Label_2 = _Label_2;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_Label_2, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 82, 50);
                // Three bindings serve the seat badge: one for the frame border and two for the
                // label inside it, covering its text and its text colour.
                global::Xamarin.Forms.Xaml.BindingExtension __bindingExtension_13 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__bindingExtension_13, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 96, 175);
                global::Xamarin.Forms.Xaml.BindingExtension __bindingExtension_14 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__bindingExtension_14, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 97, 123);
                global::Xamarin.Forms.Xaml.BindingExtension __bindingExtension_15 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__bindingExtension_15, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 97, 146);
                
                global::Xamarin.Forms.Label _Label_3 = new global::Xamarin.Forms.Label();
                global::Xamarin.Forms.Label Label_3 = _Label_3;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_Label_3, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 97, 54);
                
                // Small bordered box in column 5 that frames the seat count.
                global::Xamarin.Forms.Frame _Frame = new global::Xamarin.Forms.Frame();
                global::Xamarin.Forms.Frame Frame = _Frame;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_Frame, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 96, 50);
                
                // Grid that lays out every detail of the row. It is the single child of
                // StackLayout_2.
                global::Xamarin.Forms.Grid _Grid = new global::Xamarin.Forms.Grid();
                global::Xamarin.Forms.Grid Grid = _Grid;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_Grid, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 43, 46);
                
                // Zero-spaced vertical stack that wraps the Grid and becomes the SwipeView's
                // content.
                global::Xamarin.Forms.StackLayout _StackLayout_2 = new global::Xamarin.Forms.StackLayout();
                global::Xamarin.Forms.StackLayout StackLayout_2 = _StackLayout_2;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_StackLayout_2, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 41, 42);
                global::Xamarin.Forms.Xaml.BindingExtension __bindingExtension_16 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__bindingExtension_16, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 107, 113);
                
                // The right swipe action repeats the left one's layout: a white 15-unit spacer,
                // the FavSource icon and a second spacer.
                global::Xamarin.Forms.BoxView _BoxView_2 = new global::Xamarin.Forms.BoxView();
                global::Xamarin.Forms.BoxView BoxView_2 = _BoxView_2;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_BoxView_2, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 109, 54);
                global::Xamarin.Forms.Xaml.BindingExtension __bindingExtension_17 = new global::Xamarin.Forms.Xaml.BindingExtension();
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__bindingExtension_17, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 110, 60);
                
                global::Xamarin.Forms.Image _Image_2 = new global::Xamarin.Forms.Image();
                global::Xamarin.Forms.Image Image_2 = _Image_2;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_Image_2, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 110, 54);
                
                global::Xamarin.Forms.BoxView _BoxView_3 = new global::Xamarin.Forms.BoxView();
                global::Xamarin.Forms.BoxView BoxView_3 = _BoxView_3;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_BoxView_3, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 111, 54);
                
                global::Xamarin.Forms.StackLayout _StackLayout_3 = new global::Xamarin.Forms.StackLayout();
                global::Xamarin.Forms.StackLayout StackLayout_3 = _StackLayout_3;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_StackLayout_3, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 108, 50);
                
                // Swipe action placed on the SwipeView's right side. It shares the page handler
                // with the left action.
                global::Xamarin.Forms.SwipeItemView _SwipeItemView_0 = new global::Xamarin.Forms.SwipeItemView();
                global::Xamarin.Forms.SwipeItemView SwipeItemView_0 = _SwipeItemView_0;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_SwipeItemView_0, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 107, 46);
                
                global::Xamarin.Forms.SwipeItems _SwipeItems_0 = new global::Xamarin.Forms.SwipeItems();
                global::Xamarin.Forms.SwipeItems SwipeItems_0 = _SwipeItems_0;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_SwipeItems_0, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 106, 42);
                
                // Root view of the row. The swipe actions on both sides and the detail content all
                // attach to it.
                global::Xamarin.Forms.SwipeView _SwipeView = new global::Xamarin.Forms.SwipeView();
                global::Xamarin.Forms.SwipeView SwipeView = _SwipeView;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_SwipeView, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 27, 34);
                
                // Cell returned to the caller. Its View is set last, after the whole tree below it
                // is complete.
                global::Xamarin.Forms.ViewCell _ViewCell = new global::Xamarin.Forms.ViewCell();
                global::Xamarin.Forms.ViewCell ViewCell = _ViewCell;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(_ViewCell, new System.Uri("ResultPage.xaml;assembly=PriraTia", System.UriKind.Relative), 26, 30);
                
                // A new name scope per call keeps any element names in one cell from clashing with
                // those in another cell built by the same template.
                global::Xamarin.Forms.Internals.NameScope __nameScope = new global::Xamarin.Forms.Internals.NameScope();
                global::Xamarin.Forms.Internals.NameScope.SetNameScope(ViewCell, __nameScope);
                // White background so the area exposed behind the content during a swipe matches
                // the white spacers and icon background.
                SwipeView.SetValue(global::Xamarin.Forms.SwipeView.BackgroundColorProperty, global::Xamarin.Forms.Color.White);
                // Execute mode runs the item as soon as the swipe passes the threshold and closes
                // the row, instead of leaving the action revealed for a tap.
                SwipeItems.SetValue(global::Xamarin.Forms.SwipeItems.ModeProperty, global::Xamarin.Forms.SwipeMode.Execute);
                // The two actions differ only by this value: "right" here, in the LeftItems
                // collection, and "left" on the item placed in RightItems.
                SwipeItemView.SetValue(global::Xamarin.Forms.Element.AutomationIdProperty, "right");
                // Reads root now, so root must be non-null at this point. Both actions point at
                // this one page method, so the handler must tell them apart using its sender or
                // the command parameter.
                SwipeItemView.Invoked += root.FirstFlightSwipeItemView_Invoked;
                // This binding has only a path, so it reads an AutomationId property from the
                // cell's BindingContext, the row's data item. It does not read the value set on
                // this view one line earlier.
                __bindingExtension.Path = "AutomationId";
                // ProvideValue is passed null because a binding extension that holds only a Path
                // needs no services to produce its Binding.
                global::Xamarin.Forms.BindingBase _SwipeItemView_CommandParameter_bindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(__bindingExtension)).ProvideValue(null);
                SwipeItemView.SetBinding(global::Xamarin.Forms.SwipeItemView.CommandParameterProperty, _SwipeItemView_CommandParameter_bindingBase);
                // Horizontal, so the spacer, icon and spacer sit side by side rather than stacked.
                StackLayout.SetValue(global::Xamarin.Forms.StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Horizontal);
                // Both Color and BackgroundColor are white, so the whole 15-unit strip looks the
                // same as the white SwipeView behind it.
                BoxView.SetValue(global::Xamarin.Forms.BoxView.ColorProperty, global::Xamarin.Forms.Color.White);
                BoxView.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.White);
                BoxView.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 15D);
                // Children are added in display order. A horizontal StackLayout places them left
                // to right, so this box ends up left of the icon.
                StackLayout.Children.Add(BoxView);
                // The icon source is data-driven. If the item has no FavSource value, the image
                // stays empty while the two spacers still take their widths.
                __bindingExtension_0.Path = "FavSource";
                global::Xamarin.Forms.BindingBase _Image_Source_bindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(__bindingExtension_0)).ProvideValue(null);
                Image.SetBinding(global::Xamarin.Forms.Image.SourceProperty, _Image_Source_bindingBase);
                Image.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.White);
                // Only height is requested. Width follows the image's aspect ratio, so the total
                // action width is 15 plus the icon width plus 15.
                Image.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 40D);
                StackLayout.Children.Add(Image);
                BoxView_0.SetValue(global::Xamarin.Forms.BoxView.ColorProperty, global::Xamarin.Forms.Color.White);
                BoxView_0.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.White);
                BoxView_0.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 15D);
                StackLayout.Children.Add(BoxView_0);
                // The finished horizontal stack becomes the swipe item's single content view.
                SwipeItemView.SetValue(global::Xamarin.Forms.ContentView.ContentProperty, StackLayout);
                SwipeItems.Add(SwipeItemView);
                // LeftItems are exposed by swiping the row's content to the right. This side's
                // item carries AutomationId "right".
                SwipeView.SetValue(global::Xamarin.Forms.SwipeView.LeftItemsProperty, SwipeItems);
                // Zero margin, zero padding and zero spacing let the Grid fill the swipe content
                // edge to edge with no gaps.
                StackLayout_2.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0D));
                StackLayout_2.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(0D));
                StackLayout_2.SetValue(global::Xamarin.Forms.StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Vertical);
                StackLayout_2.SetValue(global::Xamarin.Forms.StackLayout.SpacingProperty, 0D);
                // FillAndExpand makes the Grid take the full row width inside its vertical stack,
                // which is what the star columns divide up.
                Grid.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
                Grid.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Fill);
                // Zero column and row spacing means absolute widths add up exactly, with no gaps
                // between cells.
                Grid.SetValue(global::Xamarin.Forms.Grid.ColumnSpacingProperty, 0D);
                Grid.SetValue(global::Xamarin.Forms.Grid.RowSpacingProperty, 0D);
                // A one-unit left margin offsets the whole Grid, so one unit of its background or
                // the stripe is inset from the row edge.
                Grid.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(1D, 0D, 0D, 0D));
                // The Grid background comes from GridColor on the data item, so each row can show
                // its own background colour.
                __bindingExtension_1.Path = "GridColor";
                global::Xamarin.Forms.BindingBase _Grid_Background_bindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(__bindingExtension_1)).ProvideValue(null);
                Grid.SetBinding(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, _Grid_Background_bindingBase);
                // Column widths are 8, 1.4*, *, *, * and 40. The absolute columns take 48 units
                // and the star columns split the rest by weight 1.4+1+1+1=4.4. Example: a Grid 268
                // wide leaves 220, giving column 1 220*1.4/4.4=70 and columns 2 to 4 50 each.
                ColumnDefinition.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("8"));
                ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)(Grid.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty))).Add(ColumnDefinition);
                // Column 1, the logo column, is 1.4 times as wide as each of the three equal star
                // columns that follow.
                ColumnDefinition_0.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("1.4*"));
                ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)(Grid.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty))).Add(ColumnDefinition_0);
                ColumnDefinition_1.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("*"));
                ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)(Grid.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty))).Add(ColumnDefinition_1);
                ColumnDefinition_2.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("*"));
                ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)(Grid.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty))).Add(ColumnDefinition_2);
                ColumnDefinition_3.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("*"));
                ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)(Grid.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty))).Add(ColumnDefinition_3);
                // Last column, fixed at 40, holds the seat badge. Its 25-unit frame plus 15-unit
                // right margin fill it exactly.
                ColumnDefinition_4.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("40"));
                ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)(Grid.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty))).Add(ColumnDefinition_4);
                // Row 0 has zero height, so only row 1, a star row, gives the Grid its height.
                // Content placed in row 0 alone would not be visible.
                RowDefinition.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("0"));
                ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>)(Grid.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty))).Add(RowDefinition);
                // Row 1 takes all remaining height. Every content element except the stripe is
                // placed here.
                RowDefinition_0.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("*"));
                ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>)(Grid.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty))).Add(RowDefinition_0);
                // The stripe starts in row 0 and spans two rows, covering the zero-height row and
                // the star row, so it runs the full row height in column 0.
                BoxView_1.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
                BoxView_1.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
                BoxView_1.SetValue(global::Xamarin.Forms.Grid.RowSpanProperty, 2);
                // MarkColor here drives BackgroundColor, not the BoxView's Color property.
                // Whichever colour is bound is what the stripe shows.
                __bindingExtension_2.Path = "MarkColor";
                global::Xamarin.Forms.BindingBase _BoxView_Color_bindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(__bindingExtension_2)).ProvideValue(null);
                BoxView_1.SetBinding(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, _BoxView_Color_bindingBase);
                // Width 8 with Start alignment matches the 8-unit column 0, so the stripe fills
                // its column exactly.
                BoxView_1.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 8D);
                BoxView_1.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
                BoxView_1.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Fill);
                BoxView_1.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0D));
                Grid.Children.Add(BoxView_1);
                // Logo block placed in row 1, column 1.
                StackLayout_0.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
                StackLayout_0.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
                StackLayout_0.SetValue(global::Xamarin.Forms.StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Vertical);
                StackLayout_0.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0D));
                // Five units of padding on each side keep the logo and name clear of the stripe
                // and the departure column.
                StackLayout_0.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(5D, 0D, 5D, 0D));
                // Inside a Grid cell only the alignment part of CenterAndExpand counts; expand
                // flags matter only to StackLayout parents.
                StackLayout_0.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
                StackLayout_0.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
                StackLayout_0.SetValue(global::Xamarin.Forms.StackLayout.SpacingProperty, 0D);
                // Logo source is bound to AircompanyLogo on the data item.
                __bindingExtension_3.Path = "AircompanyLogo";
                global::Xamarin.Forms.BindingBase _Image_0_Source_bindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(__bindingExtension_3)).ProvideValue(null);
                Image_0.SetBinding(global::Xamarin.Forms.Image.SourceProperty, _Image_0_Source_bindingBase);
                // Inside the vertical StackLayout_0, both the image and the label below it expand,
                // so extra vertical space is shared between them.
                Image_0.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
                Image_0.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
                // Five-unit top margin separates the logo from the top of the cell.
                Image_0.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0D, 5D, 0D, 0D));
                // AspectFit scales the logo to fit inside its bounds without cropping, which can
                // leave empty bands on two sides.
                Image_0.SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.AspectFit);
                StackLayout_0.Children.Add(Image_0);
                // Name label under the logo. The five-unit bottom margin keeps it off the bottom
                // edge of the cell.
                Label.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
                Label.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
                Label.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0D, 0D, 0D, 5D));
                // Text comes from MarketingName on the data item.
                __bindingExtension_4.Path = "MarketingName";
                global::Xamarin.Forms.BindingBase _Label_Text_bindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(__bindingExtension_4)).ProvideValue(null);
                Label.SetBinding(global::Xamarin.Forms.Label.TextProperty, _Label_Text_bindingBase);
                Label.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.Black);
                // Service provider built just for the FontSize conversion below. It gives the
                // converter the target element, names, types and position information.
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider local = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                // The array lists the target first, then each ancestor up to the ViewCell, along
                // with the property being set. The converter uses the first entry to pick a named
                // size suited to a Label.
                global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider local_target = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[]{Label, StackLayout_0, Grid, StackLayout_2, SwipeView, ViewCell}, global::Xamarin.Forms.Label.FontSizeProperty, __nameScope);
                local.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), local_target);
                local.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), local_target);
                // Prefix-to-namespace map for resolving type names during conversion. Each later
                // conversion builds its own identical map.
                global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver local_namespaces = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                local_namespaces.Add("", "http://xamarin.com/schemas/2014/forms");
                local_namespaces.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                local_namespaces.Add("d", "http://xamarin.com/schemas/2014/forms/design");
                local_namespaces.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                local_namespaces.Add("android", "clr-namespace:Xamarin.Forms.PlatformConfiguration.AndroidSpecific;assembly=Xamarin.Forms.Core");
                local_namespaces.Add("local", "clr-namespace:PriraTia;assembly=PriraTia");
                // The type resolver searches this assembly plus the mapped namespaces, in case the
                // converter needs to resolve a type name.
                local.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(local_namespaces, typeof(FirstFlightTemplate).GetTypeInfo().Assembly));
                // Position information used in error messages if the font-size string cannot be
                // converted.
                local.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(61, 193)));
                // "Caption" is a named size, so the platform chooses the actual number. The
                // label's size can therefore differ between platforms.
                Label.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, ((global::Xamarin.Forms.IExtendedTypeConverter)(new global::Xamarin.Forms.FontSizeConverter())).ConvertFromInvariantString("Caption", local));
                // Centres the text within the label's width. The label's FillAndExpand width makes
                // this centre the text within the column.
                Label.SetValue(global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter().ConvertFromInvariantString("Center"));
                StackLayout_0.Children.Add(Label);
                // The logo block joins the Grid only after its two children are added.
                Grid.Children.Add(StackLayout_0);
                // Departure text placed in row 1, column 2.
                Label_0.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
                Label_0.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
                // Start alignment keeps the text at the top-left of its cell. The two-unit top and
                // bottom margins pad it vertically.
                Label_0.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
                Label_0.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
                Label_0.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0D, 2D, 0D, 2D));
                // A space and a newline at Micro size give a short first line. In the arrival
                // label the same slot holds the NextDay text.
                Span.SetValue(global::Xamarin.Forms.Span.TextProperty, " \n");
                Span.SetValue(global::Xamarin.Forms.Span.TextColorProperty, global::Xamarin.Forms.Color.Black);
                // Each span needs its own provider because the target object differs, even though
                // the ancestor chain and namespaces repeat.
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider local_0 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                // The chain for spans starts at the span and then its FormattedString, so the
                // converter picks a size suited to a Span.
                global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider local_0_target = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[]{Span, FormattedString, Label_0, Grid, StackLayout_2, SwipeView, ViewCell}, global::Xamarin.Forms.Span.FontSizeProperty, __nameScope);
                local_0.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), local_0_target);
                local_0.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), local_0_target);
                global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver local_0_namespaces = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                local_0_namespaces.Add("", "http://xamarin.com/schemas/2014/forms");
                local_0_namespaces.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                local_0_namespaces.Add("d", "http://xamarin.com/schemas/2014/forms/design");
                local_0_namespaces.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                local_0_namespaces.Add("android", "clr-namespace:Xamarin.Forms.PlatformConfiguration.AndroidSpecific;assembly=Xamarin.Forms.Core");
                local_0_namespaces.Add("local", "clr-namespace:PriraTia;assembly=PriraTia");
                local_0.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(local_0_namespaces, typeof(FirstFlightTemplate).GetTypeInfo().Assembly));
                local_0.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(67, 99)));
                // Micro is a smaller named size than Body, so this leading line takes less height
                // than the text lines that follow.
                Span.SetValue(global::Xamarin.Forms.Span.FontSizeProperty, ((global::Xamarin.Forms.IExtendedTypeConverter)(new global::Xamarin.Forms.FontSizeConverter())).ConvertFromInvariantString("Micro", local_0));
                FormattedString.Spans.Add(Span);
                // Second line: the departure date and time, bound and shown at Body size.
                __bindingExtension_5.Path = "DepartureDateTime";
                global::Xamarin.Forms.BindingBase _Span_Text_bindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(__bindingExtension_5)).ProvideValue(null);
                Span_0.SetBinding(global::Xamarin.Forms.Span.TextProperty, _Span_Text_bindingBase);
                Span_0.SetValue(global::Xamarin.Forms.Span.TextColorProperty, global::Xamarin.Forms.Color.Black);
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider local_1 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider local_1_target = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[]{Span_0, FormattedString, Label_0, Grid, StackLayout_2, SwipeView, ViewCell}, global::Xamarin.Forms.Span.FontSizeProperty, __nameScope);
                local_1.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), local_1_target);
                local_1.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), local_1_target);
                global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver local_1_namespaces = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                local_1_namespaces.Add("", "http://xamarin.com/schemas/2014/forms");
                local_1_namespaces.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                local_1_namespaces.Add("d", "http://xamarin.com/schemas/2014/forms/design");
                local_1_namespaces.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                local_1_namespaces.Add("android", "clr-namespace:Xamarin.Forms.PlatformConfiguration.AndroidSpecific;assembly=Xamarin.Forms.Core");
                local_1_namespaces.Add("local", "clr-namespace:PriraTia;assembly=PriraTia");
                local_1.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(local_1_namespaces, typeof(FirstFlightTemplate).GetTypeInfo().Assembly));
                local_1.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(68, 120)));
                Span_0.SetValue(global::Xamarin.Forms.Span.FontSizeProperty, ((global::Xamarin.Forms.IExtendedTypeConverter)(new global::Xamarin.Forms.FontSizeConverter())).ConvertFromInvariantString("Body", local_1));
                FormattedString.Spans.Add(Span_0);
                // Separator span with no text colour set, so it uses the default. Only its line
                // break matters.
                Span_1.SetValue(global::Xamarin.Forms.Span.TextProperty, "\n");
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider local_2 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider local_2_target = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[]{Span_1, FormattedString, Label_0, Grid, StackLayout_2, SwipeView, ViewCell}, global::Xamarin.Forms.Span.FontSizeProperty, __nameScope);
                local_2.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), local_2_target);
                local_2.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), local_2_target);
                global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver local_2_namespaces = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                local_2_namespaces.Add("", "http://xamarin.com/schemas/2014/forms");
                local_2_namespaces.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                local_2_namespaces.Add("d", "http://xamarin.com/schemas/2014/forms/design");
                local_2_namespaces.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                local_2_namespaces.Add("android", "clr-namespace:Xamarin.Forms.PlatformConfiguration.AndroidSpecific;assembly=Xamarin.Forms.Core");
                local_2_namespaces.Add("local", "clr-namespace:PriraTia;assembly=PriraTia");
                local_2.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(local_2_namespaces, typeof(FirstFlightTemplate).GetTypeInfo().Assembly));
                local_2.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(69, 80)));
                // The newline span takes Body size so the line break's height matches the text it
                // separates.
                Span_1.SetValue(global::Xamarin.Forms.Span.FontSizeProperty, ((global::Xamarin.Forms.IExtendedTypeConverter)(new global::Xamarin.Forms.FontSizeConverter())).ConvertFromInvariantString("Body", local_2));
                FormattedString.Spans.Add(Span_1);
                // Third line: the origin name at Body size.
                __bindingExtension_6.Path = "OriginName";
                global::Xamarin.Forms.BindingBase _Span_0_Text_bindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(__bindingExtension_6)).ProvideValue(null);
                Span_2.SetBinding(global::Xamarin.Forms.Span.TextProperty, _Span_0_Text_bindingBase);
                Span_2.SetValue(global::Xamarin.Forms.Span.TextColorProperty, global::Xamarin.Forms.Color.Black);
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider local_3 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider local_3_target = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[]{Span_2, FormattedString, Label_0, Grid, StackLayout_2, SwipeView, ViewCell}, global::Xamarin.Forms.Span.FontSizeProperty, __nameScope);
                local_3.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), local_3_target);
                local_3.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), local_3_target);
                global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver local_3_namespaces = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                local_3_namespaces.Add("", "http://xamarin.com/schemas/2014/forms");
                local_3_namespaces.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                local_3_namespaces.Add("d", "http://xamarin.com/schemas/2014/forms/design");
                local_3_namespaces.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                local_3_namespaces.Add("android", "clr-namespace:Xamarin.Forms.PlatformConfiguration.AndroidSpecific;assembly=Xamarin.Forms.Core");
                local_3_namespaces.Add("local", "clr-namespace:PriraTia;assembly=PriraTia");
                local_3.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(local_3_namespaces, typeof(FirstFlightTemplate).GetTypeInfo().Assembly));
                local_3.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(70, 113)));
                Span_2.SetValue(global::Xamarin.Forms.Span.FontSizeProperty, ((global::Xamarin.Forms.IExtendedTypeConverter)(new global::Xamarin.Forms.FontSizeConverter())).ConvertFromInvariantString("Body", local_3));
                FormattedString.Spans.Add(Span_2);
                // Line break between the origin name and its distance.
                Span_3.SetValue(global::Xamarin.Forms.Span.TextProperty, "\n");
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider local_4 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider local_4_target = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[]{Span_3, FormattedString, Label_0, Grid, StackLayout_2, SwipeView, ViewCell}, global::Xamarin.Forms.Span.FontSizeProperty, __nameScope);
                local_4.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), local_4_target);
                local_4.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), local_4_target);
                global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver local_4_namespaces = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                local_4_namespaces.Add("", "http://xamarin.com/schemas/2014/forms");
                local_4_namespaces.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                local_4_namespaces.Add("d", "http://xamarin.com/schemas/2014/forms/design");
                local_4_namespaces.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                local_4_namespaces.Add("android", "clr-namespace:Xamarin.Forms.PlatformConfiguration.AndroidSpecific;assembly=Xamarin.Forms.Core");
                local_4_namespaces.Add("local", "clr-namespace:PriraTia;assembly=PriraTia");
                local_4.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(local_4_namespaces, typeof(FirstFlightTemplate).GetTypeInfo().Assembly));
                local_4.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(71, 80)));
                Span_3.SetValue(global::Xamarin.Forms.Span.FontSizeProperty, ((global::Xamarin.Forms.IExtendedTypeConverter)(new global::Xamarin.Forms.FontSizeConverter())).ConvertFromInvariantString("Body", local_4));
                FormattedString.Spans.Add(Span_3);
                // Last line: OriginDistance at the smaller Caption size, below the origin name.
                __bindingExtension_7.Path = "OriginDistance";
                global::Xamarin.Forms.BindingBase _Span_1_Text_bindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(__bindingExtension_7)).ProvideValue(null);
                Span_4.SetBinding(global::Xamarin.Forms.Span.TextProperty, _Span_1_Text_bindingBase);
                Span_4.SetValue(global::Xamarin.Forms.Span.TextColorProperty, global::Xamarin.Forms.Color.Black);
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider local_5 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider local_5_target = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[]{Span_4, FormattedString, Label_0, Grid, StackLayout_2, SwipeView, ViewCell}, global::Xamarin.Forms.Span.FontSizeProperty, __nameScope);
                local_5.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), local_5_target);
                local_5.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), local_5_target);
                global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver local_5_namespaces = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                local_5_namespaces.Add("", "http://xamarin.com/schemas/2014/forms");
                local_5_namespaces.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                local_5_namespaces.Add("d", "http://xamarin.com/schemas/2014/forms/design");
                local_5_namespaces.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                local_5_namespaces.Add("android", "clr-namespace:Xamarin.Forms.PlatformConfiguration.AndroidSpecific;assembly=Xamarin.Forms.Core");
                local_5_namespaces.Add("local", "clr-namespace:PriraTia;assembly=PriraTia");
                local_5.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(local_5_namespaces, typeof(FirstFlightTemplate).GetTypeInfo().Assembly));
                local_5.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(72, 117)));
                Span_4.SetValue(global::Xamarin.Forms.Span.FontSizeProperty, ((global::Xamarin.Forms.IExtendedTypeConverter)(new global::Xamarin.Forms.FontSizeConverter())).ConvertFromInvariantString("Caption", local_5));
                FormattedString.Spans.Add(Span_4);
                // The FormattedString is assigned only after all six spans are added. The label
                // shows them in insertion order.
                Label_0.SetValue(global::Xamarin.Forms.Label.FormattedTextProperty, FormattedString);
                // The departure label joins the Grid as its third child, in column 2.
                Grid.Children.Add(Label_0);
                // Duration block placed in row 1, column 3.
                StackLayout_1.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
                StackLayout_1.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 3);
                StackLayout_1.SetValue(global::Xamarin.Forms.StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Vertical);
                StackLayout_1.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0D));
                // Ten units of right padding offset the plane picture and the duration slightly
                // left within the column.
                StackLayout_1.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(0D, 0D, 10D, 0D));
                StackLayout_1.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
                // Center alignment vertically centres the whole block in the row. The expand part
                // of CenterAndExpand on the horizontal axis has no effect inside a Grid cell.
                StackLayout_1.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
                StackLayout_1.SetValue(global::Xamarin.Forms.StackLayout.SpacingProperty, 0D);
                // The string is turned into an image source by ImageSourceConverter. A plain file
                // name is resolved as a platform resource, so plane1.png must exist on each
                // platform.
                Image_1.SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("plane1.png"));
                Image_1.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
                Image_1.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.EndAndExpand);
                // A height of 15 keeps the plane picture small. Its width follows from the
                // picture's aspect ratio.
                Image_1.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 15D);
                Image_1.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0D));
                StackLayout_1.Children.Add(Image_1);
                Label_1.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
                Label_1.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
                Label_1.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0D, 0D, 0D, 5D));
                // The travel time comes from Duration on the data item.
                __bindingExtension_8.Path = "Duration";
                global::Xamarin.Forms.BindingBase _Label_Text_0_bindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(__bindingExtension_8)).ProvideValue(null);
                Label_1.SetBinding(global::Xamarin.Forms.Label.TextProperty, _Label_Text_0_bindingBase);
                Label_1.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.Black);
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider local_6 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                // Target chain for the duration label's font size. It starts from the label and
                // then StackLayout_1, its stack parent.
                global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider local_6_target = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[]{Label_1, StackLayout_1, Grid, StackLayout_2, SwipeView, ViewCell}, global::Xamarin.Forms.Label.FontSizeProperty, __nameScope);
                local_6.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), local_6_target);
                local_6.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), local_6_target);
                global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver local_6_namespaces = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                local_6_namespaces.Add("", "http://xamarin.com/schemas/2014/forms");
                local_6_namespaces.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                local_6_namespaces.Add("d", "http://xamarin.com/schemas/2014/forms/design");
                local_6_namespaces.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                local_6_namespaces.Add("android", "clr-namespace:Xamarin.Forms.PlatformConfiguration.AndroidSpecific;assembly=Xamarin.Forms.Core");
                local_6_namespaces.Add("local", "clr-namespace:PriraTia;assembly=PriraTia");
                local_6.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(local_6_namespaces, typeof(FirstFlightTemplate).GetTypeInfo().Assembly));
                local_6.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(79, 190)));
                // The duration uses Caption size, like the marketing name and both distances.
                Label_1.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, ((global::Xamarin.Forms.IExtendedTypeConverter)(new global::Xamarin.Forms.FontSizeConverter())).ConvertFromInvariantString("Caption", local_6));
                StackLayout_1.Children.Add(Label_1);
                // The duration block joins the Grid in column 3.
                Grid.Children.Add(StackLayout_1);
                // Arrival text placed in row 1, column 4, with zero margin, unlike the departure
                // label's two-unit top and bottom margins.
                Label_2.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
                Label_2.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 4);
                Label_2.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
                Label_2.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
                Label_2.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0D));
                // First line: NextDay at Micro size. When it is empty, the following newline still
                // keeps a short leading line.
                __bindingExtension_9.Path = "NextDay";
                global::Xamarin.Forms.BindingBase _Span_2_Text_bindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(__bindingExtension_9)).ProvideValue(null);
                Span_5.SetBinding(global::Xamarin.Forms.Span.TextProperty, _Span_2_Text_bindingBase);
                Span_5.SetValue(global::Xamarin.Forms.Span.TextColorProperty, global::Xamarin.Forms.Color.Black);
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider local_7 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider local_7_target = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[]{Span_5, FormattedString_0, Label_2, Grid, StackLayout_2, SwipeView, ViewCell}, global::Xamarin.Forms.Span.FontSizeProperty, __nameScope);
                local_7.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), local_7_target);
                local_7.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), local_7_target);
                global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver local_7_namespaces = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                local_7_namespaces.Add("", "http://xamarin.com/schemas/2014/forms");
                local_7_namespaces.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                local_7_namespaces.Add("d", "http://xamarin.com/schemas/2014/forms/design");
                local_7_namespaces.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                local_7_namespaces.Add("android", "clr-namespace:Xamarin.Forms.PlatformConfiguration.AndroidSpecific;assembly=Xamarin.Forms.Core");
                local_7_namespaces.Add("local", "clr-namespace:PriraTia;assembly=PriraTia");
                local_7.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(local_7_namespaces, typeof(FirstFlightTemplate).GetTypeInfo().Assembly));
                local_7.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(85, 110)));
                Span_5.SetValue(global::Xamarin.Forms.Span.FontSizeProperty, ((global::Xamarin.Forms.IExtendedTypeConverter)(new global::Xamarin.Forms.FontSizeConverter())).ConvertFromInvariantString("Micro", local_7));
                FormattedString_0.Spans.Add(Span_5);
                // Newline kept at Micro size so the NextDay line stays short.
                Span_6.SetValue(global::Xamarin.Forms.Span.TextProperty, "\n");
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider local_8 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider local_8_target = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[]{Span_6, FormattedString_0, Label_2, Grid, StackLayout_2, SwipeView, ViewCell}, global::Xamarin.Forms.Span.FontSizeProperty, __nameScope);
                local_8.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), local_8_target);
                local_8.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), local_8_target);
                global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver local_8_namespaces = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                local_8_namespaces.Add("", "http://xamarin.com/schemas/2014/forms");
                local_8_namespaces.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                local_8_namespaces.Add("d", "http://xamarin.com/schemas/2014/forms/design");
                local_8_namespaces.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                local_8_namespaces.Add("android", "clr-namespace:Xamarin.Forms.PlatformConfiguration.AndroidSpecific;assembly=Xamarin.Forms.Core");
                local_8_namespaces.Add("local", "clr-namespace:PriraTia;assembly=PriraTia");
                local_8.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(local_8_namespaces, typeof(FirstFlightTemplate).GetTypeInfo().Assembly));
                local_8.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(86, 80)));
                Span_6.SetValue(global::Xamarin.Forms.Span.FontSizeProperty, ((global::Xamarin.Forms.IExtendedTypeConverter)(new global::Xamarin.Forms.FontSizeConverter())).ConvertFromInvariantString("Micro", local_8));
                FormattedString_0.Spans.Add(Span_6);
                // ArrivalDateTime at Body size, matching the departure date line in column 2.
                __bindingExtension_10.Path = "ArrivalDateTime";
                global::Xamarin.Forms.BindingBase _Span_3_Text_bindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(__bindingExtension_10)).ProvideValue(null);
                Span_7.SetBinding(global::Xamarin.Forms.Span.TextProperty, _Span_3_Text_bindingBase);
                Span_7.SetValue(global::Xamarin.Forms.Span.TextColorProperty, global::Xamarin.Forms.Color.Black);
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider local_9 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider local_9_target = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[]{Span_7, FormattedString_0, Label_2, Grid, StackLayout_2, SwipeView, ViewCell}, global::Xamarin.Forms.Span.FontSizeProperty, __nameScope);
                local_9.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), local_9_target);
                local_9.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), local_9_target);
                global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver local_9_namespaces = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                local_9_namespaces.Add("", "http://xamarin.com/schemas/2014/forms");
                local_9_namespaces.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                local_9_namespaces.Add("d", "http://xamarin.com/schemas/2014/forms/design");
                local_9_namespaces.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                local_9_namespaces.Add("android", "clr-namespace:Xamarin.Forms.PlatformConfiguration.AndroidSpecific;assembly=Xamarin.Forms.Core");
                local_9_namespaces.Add("local", "clr-namespace:PriraTia;assembly=PriraTia");
                local_9.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(local_9_namespaces, typeof(FirstFlightTemplate).GetTypeInfo().Assembly));
                local_9.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(87, 118)));
                Span_7.SetValue(global::Xamarin.Forms.Span.FontSizeProperty, ((global::Xamarin.Forms.IExtendedTypeConverter)(new global::Xamarin.Forms.FontSizeConverter())).ConvertFromInvariantString("Body", local_9));
                FormattedString_0.Spans.Add(Span_7);
                Span_8.SetValue(global::Xamarin.Forms.Span.TextProperty, "\n");
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider local_10 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider local_10_target = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[]{Span_8, FormattedString_0, Label_2, Grid, StackLayout_2, SwipeView, ViewCell}, global::Xamarin.Forms.Span.FontSizeProperty, __nameScope);
                local_10.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), local_10_target);
                local_10.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), local_10_target);
                global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver local_10_namespaces = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                local_10_namespaces.Add("", "http://xamarin.com/schemas/2014/forms");
                local_10_namespaces.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                local_10_namespaces.Add("d", "http://xamarin.com/schemas/2014/forms/design");
                local_10_namespaces.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                local_10_namespaces.Add("android", "clr-namespace:Xamarin.Forms.PlatformConfiguration.AndroidSpecific;assembly=Xamarin.Forms.Core");
                local_10_namespaces.Add("local", "clr-namespace:PriraTia;assembly=PriraTia");
                local_10.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(local_10_namespaces, typeof(FirstFlightTemplate).GetTypeInfo().Assembly));
                local_10.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(88, 80)));
                Span_8.SetValue(global::Xamarin.Forms.Span.FontSizeProperty, ((global::Xamarin.Forms.IExtendedTypeConverter)(new global::Xamarin.Forms.FontSizeConverter())).ConvertFromInvariantString("Body", local_10));
                FormattedString_0.Spans.Add(Span_8);
                // DestinationName at Body size, matching the origin name.
                __bindingExtension_11.Path = "DestinationName";
                global::Xamarin.Forms.BindingBase _Span_4_Text_bindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(__bindingExtension_11)).ProvideValue(null);
                Span_9.SetBinding(global::Xamarin.Forms.Span.TextProperty, _Span_4_Text_bindingBase);
                Span_9.SetValue(global::Xamarin.Forms.Span.TextColorProperty, global::Xamarin.Forms.Color.Black);
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider local_11 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider local_11_target = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[]{Span_9, FormattedString_0, Label_2, Grid, StackLayout_2, SwipeView, ViewCell}, global::Xamarin.Forms.Span.FontSizeProperty, __nameScope);
                local_11.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), local_11_target);
                local_11.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), local_11_target);
                global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver local_11_namespaces = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                local_11_namespaces.Add("", "http://xamarin.com/schemas/2014/forms");
                local_11_namespaces.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                local_11_namespaces.Add("d", "http://xamarin.com/schemas/2014/forms/design");
                local_11_namespaces.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                local_11_namespaces.Add("android", "clr-namespace:Xamarin.Forms.PlatformConfiguration.AndroidSpecific;assembly=Xamarin.Forms.Core");
                local_11_namespaces.Add("local", "clr-namespace:PriraTia;assembly=PriraTia");
                local_11.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(local_11_namespaces, typeof(FirstFlightTemplate).GetTypeInfo().Assembly));
                local_11.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(89, 118)));
                Span_9.SetValue(global::Xamarin.Forms.Span.FontSizeProperty, ((global::Xamarin.Forms.IExtendedTypeConverter)(new global::Xamarin.Forms.FontSizeConverter())).ConvertFromInvariantString("Body", local_11));
                FormattedString_0.Spans.Add(Span_9);
                // Line break between the destination name and its distance.
                Span_10.SetValue(global::Xamarin.Forms.Span.TextProperty, "\n");
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider local_12 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider local_12_target = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[]{Span_10, FormattedString_0, Label_2, Grid, StackLayout_2, SwipeView, ViewCell}, global::Xamarin.Forms.Span.FontSizeProperty, __nameScope);
                local_12.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), local_12_target);
                local_12.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), local_12_target);
                global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver local_12_namespaces = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                local_12_namespaces.Add("", "http://xamarin.com/schemas/2014/forms");
                local_12_namespaces.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                local_12_namespaces.Add("d", "http://xamarin.com/schemas/2014/forms/design");
                local_12_namespaces.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                local_12_namespaces.Add("android", "clr-namespace:Xamarin.Forms.PlatformConfiguration.AndroidSpecific;assembly=Xamarin.Forms.Core");
                local_12_namespaces.Add("local", "clr-namespace:PriraTia;assembly=PriraTia");
                local_12.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(local_12_namespaces, typeof(FirstFlightTemplate).GetTypeInfo().Assembly));
                local_12.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(90, 80)));
                Span_10.SetValue(global::Xamarin.Forms.Span.FontSizeProperty, ((global::Xamarin.Forms.IExtendedTypeConverter)(new global::Xamarin.Forms.FontSizeConverter())).ConvertFromInvariantString("Body", local_12));
                FormattedString_0.Spans.Add(Span_10);
                // DestinationDistance at Caption size, matching the origin distance.
                __bindingExtension_12.Path = "DestinationDistance";
                global::Xamarin.Forms.BindingBase _Span_5_Text_bindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(__bindingExtension_12)).ProvideValue(null);
                Span_11.SetBinding(global::Xamarin.Forms.Span.TextProperty, _Span_5_Text_bindingBase);
                Span_11.SetValue(global::Xamarin.Forms.Span.TextColorProperty, global::Xamarin.Forms.Color.Black);
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider local_13 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider local_13_target = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[]{Span_11, FormattedString_0, Label_2, Grid, StackLayout_2, SwipeView, ViewCell}, global::Xamarin.Forms.Span.FontSizeProperty, __nameScope);
                local_13.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), local_13_target);
                local_13.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), local_13_target);
                global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver local_13_namespaces = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                local_13_namespaces.Add("", "http://xamarin.com/schemas/2014/forms");
                local_13_namespaces.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                local_13_namespaces.Add("d", "http://xamarin.com/schemas/2014/forms/design");
                local_13_namespaces.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                local_13_namespaces.Add("android", "clr-namespace:Xamarin.Forms.PlatformConfiguration.AndroidSpecific;assembly=Xamarin.Forms.Core");
                local_13_namespaces.Add("local", "clr-namespace:PriraTia;assembly=PriraTia");
                local_13.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(local_13_namespaces, typeof(FirstFlightTemplate).GetTypeInfo().Assembly));
                local_13.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(91, 122)));
                Span_11.SetValue(global::Xamarin.Forms.Span.FontSizeProperty, ((global::Xamarin.Forms.IExtendedTypeConverter)(new global::Xamarin.Forms.FontSizeConverter())).ConvertFromInvariantString("Caption", local_13));
                FormattedString_0.Spans.Add(Span_11);
                // Assigned after all spans are added, the same way as the departure label.
                Label_2.SetValue(global::Xamarin.Forms.Label.FormattedTextProperty, FormattedString_0);
                Grid.Children.Add(Label_2);
                // Seat badge placed in row 1, the last column.
                Frame.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
                Frame.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 5);
                Frame.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
                Frame.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
                // A 15-unit right margin plus the 25-unit request adds up to the 40-unit column.
                // Larger values would overflow the column.
                Frame.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0D, 0D, 15D, 0D));
                // Zero padding lets the seat label use the whole 25 by 25 area.
                Frame.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(0D));
                // Border colour comes from MarkColor, so the badge outline matches the left
                // stripe.
                __bindingExtension_13.Path = "MarkColor";
                global::Xamarin.Forms.BindingBase _Frame_BorderColor_bindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(__bindingExtension_13)).ProvideValue(null);
                Frame.SetBinding(global::Xamarin.Forms.Frame.BorderColorProperty, _Frame_BorderColor_bindingBase);
                // Corner radius 3, no shadow and a transparent background leave just a thin
                // coloured outline on the row's GridColor background.
                Frame.SetValue(global::Xamarin.Forms.Frame.CornerRadiusProperty, 3F);
                Frame.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 25D);
                Frame.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 25D);
                Frame.SetValue(global::Xamarin.Forms.Frame.HasShadowProperty, false);
                Frame.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Transparent);
                // Centred in both directions inside the 25 by 25 frame.
                Label_3.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
                Label_3.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
                Label_3.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0D));
                // The seat count comes from Seats. Long values may not fit inside the fixed
                // 25-unit box.
                __bindingExtension_14.Path = "Seats";
                global::Xamarin.Forms.BindingBase _Label_Text_1_bindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(__bindingExtension_14)).ProvideValue(null);
                Label_3.SetBinding(global::Xamarin.Forms.Label.TextProperty, _Label_Text_1_bindingBase);
                // Text colour also comes from MarkColor, so the seat number, outline and stripe
                // share one colour source.
                __bindingExtension_15.Path = "MarkColor";
                global::Xamarin.Forms.BindingBase _Label_TextColor_bindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(__bindingExtension_15)).ProvideValue(null);
                Label_3.SetBinding(global::Xamarin.Forms.Label.TextColorProperty, _Label_TextColor_bindingBase);
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider local_14 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                // The target chain goes through the Frame, the label's direct parent, up to the
                // ViewCell.
                global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider local_14_target = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[]{Label_3, Frame, Grid, StackLayout_2, SwipeView, ViewCell}, global::Xamarin.Forms.Label.FontSizeProperty, __nameScope);
                local_14.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), local_14_target);
                local_14.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), local_14_target);
                global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver local_14_namespaces = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                local_14_namespaces.Add("", "http://xamarin.com/schemas/2014/forms");
                local_14_namespaces.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                local_14_namespaces.Add("d", "http://xamarin.com/schemas/2014/forms/design");
                local_14_namespaces.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                local_14_namespaces.Add("android", "clr-namespace:Xamarin.Forms.PlatformConfiguration.AndroidSpecific;assembly=Xamarin.Forms.Core");
                local_14_namespaces.Add("local", "clr-namespace:PriraTia;assembly=PriraTia");
                local_14.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(local_14_namespaces, typeof(FirstFlightTemplate).GetTypeInfo().Assembly));
                local_14.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(97, 178)));
                Label_3.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, ((global::Xamarin.Forms.IExtendedTypeConverter)(new global::Xamarin.Forms.FontSizeConverter())).ConvertFromInvariantString("Caption", local_14));
                // The seat label becomes the frame's single content.
                Frame.SetValue(global::Xamarin.Forms.ContentView.ContentProperty, Label_3);
                // The badge is the Grid's last child. Stripe, logo, departure, duration, arrival
                // and badge occupy columns 0 to 5.
                Grid.Children.Add(Frame);
                // The completed Grid is the only child of the zero-spaced wrapper stack.
                StackLayout_2.Children.Add(Grid);
                // The wrapper stack becomes the main content that slides when the user swipes.
                SwipeView.SetValue(global::Xamarin.Forms.ContentView.ContentProperty, StackLayout_2);
                // The right-side collection also runs its item immediately when the swipe
                // completes.
                SwipeItems_0.SetValue(global::Xamarin.Forms.SwipeItems.ModeProperty, global::Xamarin.Forms.SwipeMode.Execute);
                // The value "left" sits on the item placed in RightItems, mirroring "right" on the
                // LeftItems side.
                SwipeItemView_0.SetValue(global::Xamarin.Forms.Element.AutomationIdProperty, "left");
                // Same page method as the left action, which again requires root to be set.
                SwipeItemView_0.Invoked += root.FirstFlightSwipeItemView_Invoked;
                // As on the other side, this path reads AutomationId from the row's data item, not
                // from this view.
                __bindingExtension_16.Path = "AutomationId";
                global::Xamarin.Forms.BindingBase _SwipeItemView_0_CommandParameter_bindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(__bindingExtension_16)).ProvideValue(null);
                SwipeItemView_0.SetBinding(global::Xamarin.Forms.SwipeItemView.CommandParameterProperty, _SwipeItemView_0_CommandParameter_bindingBase);
                // Same horizontal spacer, icon, spacer layout as the left action.
                StackLayout_3.SetValue(global::Xamarin.Forms.StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Horizontal);
                BoxView_2.SetValue(global::Xamarin.Forms.BoxView.ColorProperty, global::Xamarin.Forms.Color.White);
                BoxView_2.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.White);
                BoxView_2.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 15D);
                StackLayout_3.Children.Add(BoxView_2);
                // Both actions show the same FavSource icon, so they look alike and differ only in
                // side and AutomationId.
                __bindingExtension_17.Path = "FavSource";
                global::Xamarin.Forms.BindingBase _Image_1_Source_bindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(__bindingExtension_17)).ProvideValue(null);
                Image_2.SetBinding(global::Xamarin.Forms.Image.SourceProperty, _Image_1_Source_bindingBase);
                Image_2.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.White);
                Image_2.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 40D);
                StackLayout_3.Children.Add(Image_2);
                BoxView_3.SetValue(global::Xamarin.Forms.BoxView.ColorProperty, global::Xamarin.Forms.Color.White);
                BoxView_3.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.White);
                BoxView_3.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 15D);
                StackLayout_3.Children.Add(BoxView_3);
                // The finished stack becomes this swipe item's content.
                SwipeItemView_0.SetValue(global::Xamarin.Forms.ContentView.ContentProperty, StackLayout_3);
                SwipeItems_0.Add(SwipeItemView_0);
                // RightItems are exposed by swiping the content to the left.
                SwipeView.SetValue(global::Xamarin.Forms.SwipeView.RightItemsProperty, SwipeItems_0);
                // Assigned last, after every child is attached and configured, so the cell
                // receives a complete tree.
                ViewCell.View = SwipeView;
                // The caller receives the finished ViewCell as an object.
                return ViewCell;
            }
        }
    }
}
