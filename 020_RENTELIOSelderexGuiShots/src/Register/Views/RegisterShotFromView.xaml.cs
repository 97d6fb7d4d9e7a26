/*
 * Draws shot and pass markers over the rink image and sends mouse clicks back to the view model.
 * The view model drives all drawing by raising events: one event rebuilds the jersey markers and
 * the other redraws the single pass line. Rink size changes and the size at load are reported to
 * the view model, so it can work with the image's rendered dimensions.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;
using RENTELIO.Selderex.Gui.Shots.Register.ViewModels;

namespace RENTELIO.Selderex.Gui.Shots.Register.Views {
    /// <summary>
    /// Interaction logic for RegisterShotFromView.xaml
    /// </summary>
    public partial class RegisterShotFromView : UserControl {

        /// <summary>
        /// The name of the view, used by the <see cref="Prism.Regions.IRegionManager"/> to create the view.
        /// </summary>
        public const string ViewName = "RegisterShotFromView";

        /// <summary>
        /// Kept so the mouse handler can check whether a shot or pass is being registered and can
        /// forward clicks.
        /// </summary>
        RegisterShotFromVM _VM;

        /// <summary>
        /// Every marker and line shares these two brushes, blue for home and red for guest.
        /// </summary>
        private SolidColorBrush _HomeTeamColor = new SolidColorBrush( Colors.Blue );
        private SolidColorBrush _GuestTeamColor = new SolidColorBrush( Colors.Red );

        public RegisterShotFromView( RegisterShotFromVM vm ) {

            InitializeComponent();

            DataContext = vm;
            _VM = vm;
            vm.RedrawShotsEvent += redrawShots;
            vm.DrawPassLineEvent += drawPassLine;

            imgRink.SizeChanged += ( s, e ) => vm.rinkSizeChanged( e.NewSize.Width, e.NewSize.Height );

            // Initialisation waits for Loaded because ActualWidth and ActualHeight stay zero until
            // layout has run.
            this.Loaded += ( s, e ) => vm.performInit( imgRink.ActualWidth, imgRink.ActualHeight );
        }

        private void redrawShots( object sender, DrawShotsEventArgs e ) {

            // The grid is cleared before the null check, so a null list leaves the shot layer
            // empty.
            grdShots.Children.Clear();

            if ( e.DrawingList == null ) return;

            foreach ( DrawEvent p in e.DrawingList ) {
                TextBlock jersey = createJerseyText( p.Position.XPos, p.Position.YPos, p.Team.IsHome, p.Text );
                grdShots.Children.Add( jersey );
            }

        }

        private void drawPassLine( object sender, DrawPassLineEventArgs e ) {

            grdPass.Children.Clear();

            // A missing event or action removes the previous line and draws no new one.
            if ( e == null || e.Action == null ) return;


            Line line = createPassLine( e.ShotXPos, e.ShotYPos, e.PassXPos, e.PassYPos, e.Action.Team );
            grdPass.Children.Add( line );

        }

        private Line createPassLine( double x1, double y1, double x2, double y2, Team team ) {

            var line = new Line();
            line.X1 = x1;
            line.Y1 = y1;
            line.X2 = x2;
            line.Y2 = y2;
            line.Stroke = getColor( team.IsHome );
            line.StrokeThickness = 2;

            return line;
        }

        private SolidColorBrush getColor( bool isHome ) {
            if ( isHome ) { return _HomeTeamColor; }
            return _GuestTeamColor;
        }

        private TextBlock createJerseyText( double xPos, double yPos ,bool IsHome, string text ) {
            double width = 25;
            double height = 18;

            var jersey = new TextBlock();
            jersey.HorizontalAlignment = HorizontalAlignment.Left;
            jersey.VerticalAlignment = VerticalAlignment.Top;
            jersey.TextAlignment = TextAlignment.Center;
            jersey.Width = width;
            jersey.Height = height;
            // With Left/Top alignment, the margin centres the 25x18 box on the point. For example,
            // x=100 and y=50 give a left margin of 87.5 and a top margin of 41.
            jersey.Margin = new Thickness( xPos-(width/2), yPos - ( height / 2 ), 0, 0 );
            jersey.Background = new SolidColorBrush( Colors.Transparent );
            jersey.Foreground = getColor( IsHome );
            jersey.Text = text;
            // Each marker gets the rink click handler, so clicking a marker acts like clicking the
            // rink under it.
            jersey.MouseDown +=Image_MouseDown;

            return jersey;
        }

        private void Image_MouseDown(object sender, MouseButtonEventArgs e) {
            Point p;
            if ( e.RightButton == MouseButtonState.Pressed ) {
                // A right click cancels the shot or pass being registered; otherwise it selects
                // the shot at the cursor.
                if ( _VM.IsRegisteringShot || _VM.IsRegisteringPass  ) {
                    //Cancel currently registering shot
                    _VM.performCancelCommand();
                } else {
                    p = Mouse.GetPosition( imgRink );
                    _VM.raiseSelectShotEvent( p.X, p.Y );
                }
            } else {
                p = Mouse.GetPosition( imgRink );
                // Either Shift key counts; its state goes to the view model along with the point
                // and the rink size.
                bool shiftPress = ( Keyboard.IsKeyDown( Key.LeftShift ) || Keyboard.IsKeyDown( Key.RightShift ) );
                _VM.RinkClicked( p.X, p.Y, imgRink.ActualWidth, imgRink.ActualHeight, shiftPress );
            }
        }

    }
}
