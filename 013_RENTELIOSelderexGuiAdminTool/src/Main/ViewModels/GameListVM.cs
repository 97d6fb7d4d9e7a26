/*
 * Backs a search-results tree of districts, their tournaments and their games, and pushes chosen
 * tournaments on to other parts of the admin tool. On each navigation to the view it subscribes
 * once to the search, data-request and view-changed events and builds its commands again. A search
 * event runs the search provider through Call, turns the lookup results into name- and date-sorted
 * DTOs and stores them in Districts. A data request, the arrow command or the send-all command
 * collects tournaments from the tree, or from the one node in SelectedTreeItem, and hands the list
 * to Commands.PushData.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Windows.Controls;
using Unity;
using Unity.Resolution;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Search;
using RENTELIO.Selderex.Client.AdminTool.Types;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Gui.AdminTool.DTO;
using RENTELIO.Selderex.Gui.AdminTool.PDFReports.Views;
using RENTELIO.Selderex.Gui.AdminTool.SystemData.Views;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Base.Extensions;
using RENTELIO.Types.Enums;

namespace RENTELIO.Selderex.Gui.AdminTool.Main.ViewModels
{
	public class GameListVM : ViewModelBase, INavigationAware
	{
		private readonly IEventAggregator _EventAggregator;

		private readonly ILoginContext _LoginContext;

		private readonly ISearchDataProvider _SearchDataProvider;

		/// <summary>
		/// Root list of the tree; null until the first search returns results, which is why the
		/// readers below fall back to an empty list.
		/// </summary>
		private IList<DistrictDTO> districts;

		/// <summary>
		/// Criteria of the last search that reached the provider and returned, compared with
		/// AreEqual to skip a repeated search.
		/// </summary>
		private GameSearchCriteria lastSearchCriteria;

		private object _SelectedTreeItem;

		private bool _IsExpanded = true;

		private bool _IsVisible = true;

		/// <summary>
		/// Guards against subscribing again, since OnNavigatedTo runs PerformInit on every
		/// navigation and each subscription would add one more handler call.
		/// </summary>
		private bool eventsSubscribed;

		public GameListVM( IUnityContainer c )
		{
			this._SearchDataProvider = c.Resolve<ISearchDataProvider>( new ResolverOverride[0] );
			this._EventAggregator = c.Resolve<IEventAggregator>();
			this._LoginContext = c.Resolve<ILoginContext>();
		}

		public bool IsNavigationTarget( NavigationContext navigationContext )
		{
			// Returning true lets Prism reuse this instance for every navigation to the view
			// instead of creating a new one.
			return true;
		}

		public void OnNavigatedFrom( NavigationContext navigationContext )
		{
		}

		public void OnNavigatedTo( NavigationContext navigationContext )
		{
			// Runs on every navigation to this view. The events are subscribed only once and the
			// commands are replaced each time.
			PerformInit();
		}

		#region Init

		private void PerformInit()
		{
			subscribeEvents();
			subscribeCommands();

			if( _LoginContext.Type == ConnectionEnums.ConnectionType.SystemTest )
			{
				mock();
			}

		}

		#endregion

		#region Properties

		public string Header_Label
		{
			get { return Translator.Translate( "Searchresults" ); }
		}

		public string Selected_Tooltip
		{
			get { return Translator.Translate( "Take selected" ); }
		}

		public IList<DistrictDTO> Districts
		{
			get
			{
				return this.districts;
			}
			set
			{
				// Checks reference equality only: setting the same list instance raises nothing,
				// while a new list with equal content does raise.
				if( this.districts == value )
				{
					return;
				}

				this.districts = value;
				RaisePropertyChanged( () => Districts );
			}
		}

		public object SelectedTreeItem
		{
			get { return _SelectedTreeItem; }
			set
			{
				// Raises a change on every set, even when the same node is set again.
				_SelectedTreeItem = value;
				RaisePropertyChanged( () => SelectedTreeItem );
			}
		}

		public bool IsExpanded
		{
			get { return _IsExpanded; }
			set
			{
				_IsExpanded = value;
				RaisePropertyChanged( () => IsExpanded );
			}
		}

		/// <summary>
		/// The three Selected properties cast the one selected node to each type, so at most one of
		/// them is non-null; none of them raises its own change notification.
		/// </summary>
		public TournamentDTO SelectedTournament
		{
			get { return SelectedTreeItem as TournamentDTO; }
		}

		public GameDTO SelectedGame
		{
			get { return SelectedTreeItem as GameDTO; }
		}

		public DistrictDTO SelectedDistrict
		{
			get { return SelectedTreeItem as DistrictDTO; }
		}


		public DelegateCommand<object> SelectNodeCommand { get; set; }

		public DelegateCommand ArrowRightCommand { get; set; }

		public DelegateCommand SendAllComamnd { get; set; }

		public bool IsVisible
		{
			get { return _IsVisible; }
			set
			{
				_IsVisible = value;
				RaisePropertyChanged( () => IsVisible );
			}
		}

		#endregion


		#region Commands

		private void subscribeCommands()
		{
			// Passes null so that onDataRequest skips the TakeAll branch and sends only what is
			// selected.
			ArrowRightCommand = new DelegateCommand( () =>
			{
				onDataRequest( null );
			} );

			SendAllComamnd = new DelegateCommand( () =>
			{
				// Sends an empty list if no search has filled Districts yet.
				send( ( Districts ?? new List<DistrictDTO>() ).SelectMany( x => x.Tournaments ).ToList() );
			} );

			SelectNodeCommand = new DelegateCommand<object>( PerformSelect );
			RaisePropertyChanged( string.Empty ); // the view was bound before these were built: an empty name refreshes all its bindings
		}

		/// <summary>
		/// The command parameter, normally the clicked tree node, becomes the selection read by
		/// onDataRequest.
		/// </summary>
		private void PerformSelect( object obj )
		{
			SelectedTreeItem = obj;
		}

		#endregion


		public void RadListBox_SelectionChanged( object sender, SelectionChangedEventArgs e )
		{
		}	

		#region Events

		private void subscribeEvents()
		{
			if( eventsSubscribed )
			{
				return;
			}
			eventsSubscribed = true;
			// Search results and data requests are handled on the UI thread, while view changes
			// use Prism's default thread option.
			_EventAggregator.GetEvent<SearchEvent>().Subscribe( x => onSearch( x.SearchCriteria ), ThreadOption.UIThread );
			_EventAggregator.GetEvent<RequestDataEvent>().Subscribe( onDataRequest, ThreadOption.UIThread );
			_EventAggregator.GetEvent<ViewChangedEvent>().Subscribe( OnViewChanged );
		}

		private void OnViewChanged( ViewChangedEvent x )
		{
			// For example, the list is hidden when the entity search view or the system view
			// becomes active and shown for any other view name.
			IsVisible = x.ViewName != typeof ( EntitySearchView ).FullName && x.ViewName != typeof ( SystemView ).FullName;
		}

		#endregion

		#region On Game Data Request

		/// <summary>
		/// Builds the list to send inside Call, with send as its result handler. If TakeAll is set,
		/// every tournament in the tree is sent. Otherwise the order of checks is district, then
		/// tournament, then game. If nothing is selected, an empty list is sent.
		/// </summary>
		private void onDataRequest( RequestDataEvent obj )
		{
			Call( () =>
				{
					List<TournamentDTO> where2Send = new List<TournamentDTO>();

					if( obj != null && obj.TakeAll )
					{
						where2Send = ( Districts ?? new List<DistrictDTO>() ).SelectMany( x => x.Tournaments ).ToList();
					}
					else
					{
						if( SelectedDistrict != null )
						{
							where2Send.AddRange( SelectedDistrict.Tournaments );
						}
						else if( SelectedTournament != null )
						{
							where2Send.Add( SelectedTournament );
						}
						else if( SelectedGame != null )
						{
							// A game node only carries its TournamentId, so the tournament is
							// looked up across all districts; SingleOrDefault throws if more than
							// one tournament there has that Id.
							TournamentDTO sel = Districts.SelectMany( x => x.Tournaments ).SingleOrDefault( x => x.Id == SelectedGame.TournamentId );
							// Sends a copy of the tournament made with just the selected game, not
							// the full tournament.
							where2Send.Add( sel.CopyWithGames( SelectedGame ) );
						}
					}

					return where2Send;
				}, send
				);
		}

		private void send( List<TournamentDTO> data )
		{
			// When no PushData command is set, the data is dropped without any error.
			if( Commands.PushData != null )
			{
				Commands.PushData.Execute( data );
			}
		}

		#region Mock

		private void mock()
		{
			List<GameDisplay> res = new List<GameDisplay>();

			res.Add( new GameDisplay()
			{
				GameId = 1, GameNumber = 99701001, HomeTeam = "SSK", GuestTeam = "DIF"
			} );

			res.Add( new GameDisplay()
			{
				GameId = 2, GameNumber = 99701002, HomeTeam = "SSK", GuestTeam = "DIF"
			} );

			res.Add( new GameDisplay()
			{
				GameId = 3, GameNumber = 99701003, HomeTeam = "SSK", GuestTeam = "DIF"
			} );

			res.Add( new GameDisplay()
			{
				GameId = 4, GameNumber = 99701004, HomeTeam = "SSK", GuestTeam = "DIF"
			} );
		}

		#endregion

		#endregion

		#region On Game Search

		private void onSearch( GameSearchCriteria sc )
		{
			Call( () =>
				{
					// A repeated search with criteria equal to the previous one returns null, so
					// the result handler below leaves the current tree untouched. The criteria are
					// remembered only after the search returns, so a failed search can be repeated.
					if( lastSearchCriteria != null && sc.AreEqual( lastSearchCriteria ) )
					{
						return null;
					}

					var found = _SearchDataProvider.SearchGames( sc );
					lastSearchCriteria = sc;
					return found;
				}, ( res ) =>
					{
						if( res != null )
						{
							// Each new result reopens the tree, even if the user had collapsed it.
							IsExpanded = true;
							createDTOList( res );
						}
					}
				);
		}

		private TournamentDTO createDTO( TournamentLookup tl )
		{
			TournamentDTO dto = new TournamentDTO();
			dto.Id = tl.Id;
			dto.Name = tl.Name;

			// Games are ordered by date, then by time, then by number, so games at the same time
			// keep a fixed order.
			foreach ( var g in tl.Games.OrderBy( x => x.GameDate ).ThenBy( x => x.GameTime ).ThenBy( x => x.GameNumber ) )
			{
				dto.Games.Add( new GameDTO()
				{
					Id = g.Id,
					DisplayName = string.Format( "[{0}] {1}", g.GameDate.Add( g.GameTime.TimeOfDay ).ToRENTELIODateTimeFormat(), g.DisplayNameShort ),
					GameDate = g.GameDate,
					TournamentId = tl.Id,
					GameNumber = g.GameNumber,
					SeasonId = g.SeasonId,
					HomeTeamName = g.HomeTeamNameShort,
					GuestTeamName = g.GuestTeamNameShort
				} );
			}

			return dto;
		}


		private DistrictDTO createDTO( DistrictLookup dl )
		{
			DistrictDTO dto = new DistrictDTO();
			dto.Id = dl.Id;
			dto.Name = dl.Name;
			// District nodes always start collapsed, whatever their state was before the search.
			dto.IsExpanded = false;

			// Tournaments within a district are sorted by name, and each one keeps its own sorted
			// games.
			foreach ( var t in dl.Tournaments.OrderBy( x => x.Name ) )
			{

				TournamentDTO ti = createDTO( t );
				dto.Tournaments.Add( ti );
			}

			return dto;
		}


		private void createDTOList( IList<DistrictLookup> districts )
		{
			countGames( districts );

			List<DistrictDTO> all = new List<DistrictDTO>();

			foreach ( var d in districts )
			{

				DistrictDTO ni = createDTO( d );
				all.Add( ni );
			}

			// Districts are sorted by name. A new list is assigned each time, so the Districts
			// setter always raises a change.
			Districts = all.OrderBy( x => x.Name ).ToList();
		}

		#region Count Games Mess

		/// <summary>
		/// Counts the games of all tournaments in all districts
		/// </summary>
		private int countGames( IList<DistrictLookup> list )
		{
			// Sums Count() over every tournament's games. For example, tournaments with 3 and 4
			// games give 7, and an empty list gives 0.
			int cnt = 0;

			foreach ( var d in list )
			{
				foreach ( var t in d.Tournaments )
				{
					cnt += t.Games.Count();
				}
			}

			return cnt;
		}
		#endregion

		#endregion
	}
}
