/*
 * Protected helpers that run a caller's function against one of the game files held by the info
 * client and wrap the outcome in an ExecutionResult. Each helper reads the file from _InfoClient
 * once; if it is present, the function runs on its Game and the return becomes Value. If it is
 * null, Value stays default(T) and an error naming the file kind is added. Home and guest variants
 * share one private method chosen by a bool. The class also opens files through the shell and
 * publishes Prism events; _InfoClient and _EventAggregator must be set before any of these are
 * used.
 */
using Prism.Events;
using System;
using System.Diagnostics;
using System.IO;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Statistics.SingleGame.Game;
using GameDomain = RENTELIO.Statistics.SingleGame.Game.Domain.Game;
using RENTELIO.Statistics.SingleGame.Shots;
using ShotsGame = RENTELIO.Statistics.SingleGame.Shots.Domain.Game;
using RENTELIO.Statistics.SingleGame.ShotsLight;
using ShotsLightGame = RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Game;
using RENTELIO.Statistics.SingleGame.ToI;
using ToIGame = RENTELIO.Statistics.SingleGame.ToI.Domain.Game;

using RENTELIO.Types;
using RENTELIO.Types.Infrastructure.Messages;
using FaceOffGame = RENTELIO.Statistics.SingleGame.FaceOff.Domain.Game;
using FOLightGame = RENTELIO.Statistics.SingleGame.FOLight.Domain.Game;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Statistics.SingleGame.FOLight;

namespace RENTELIO.Selderex.Client.Common.Impl
{
    public abstract class ServiceLayerBase
    {
        /// <summary>
        /// Set by ClientCommonImplBase.InjectInit; helpers dereference both fields without checks.
        /// </summary>
        protected IInfoClient _InfoClient;
        protected IEventAggregator _EventAggregator;

        /// <summary>
        /// Exceptions thrown by gfFunc are not caught here and reach the caller.
        /// </summary>
        protected ExecutionResult<T> CallGame<T>( Func<GameDomain, T> gfFunc  )
        {
            var result = new ExecutionResult<T>
            {
                Value = default( T )
            };

            // The file is read once, so the null check and the invoke see the same object.
            var g = _InfoClient.GameFile;

            if( g != null )
            {
                result.Value = gfFunc.Invoke( g.Game );
            }
            else
            {
                result.AddError( "Could not connect to SELDEREX Game" );
            }

            return result;
        }

        /// <summary>
        /// hometeam selects ShotFileHome or ShotFileGuest; the error text names "ShotsHome" or
        /// "ShotsGuest" accordingly.
        /// </summary>
        ExecutionResult<T> CallShots<T>( Func<ShotsGame, T> shFunc, Boolean hometeam )
        {
            var result = new ExecutionResult<T>
            {
                Value = default( T )
            };

            var sf = hometeam ? _InfoClient.ShotFileHome : _InfoClient.ShotFileGuest;

            if( sf != null )
            {
                result.Value = shFunc.Invoke( sf.Game );
            }
            else
            {
                var gametype = hometeam ? "ShotsHome" : "ShotsGuest";
                // The kind is passed as an argument for the {0} placeholder rather than
                // concatenated into the message.
                result.AddError( "Could not connect to SELDEREX {0}", gametype );
            }

            return result;
        }

        protected ExecutionResult<T> CallShotsHome<T>( Func<ShotsGame, T> shFunc )
        {
            return CallShots( shFunc, true );
        }

        protected ExecutionResult<T> CallShotsGuest<T>( Func<ShotsGame, T> shFunc )
        {
            return CallShots( shFunc, false );
        }

        /// <summary>
        /// Same pattern over the light shot files, with the same "ShotsHome"/"ShotsGuest" error
        /// names as the full shot files.
        /// </summary>
        ExecutionResult<T> CallShotsLight<T>( Func<ShotsLightGame, T> shFunc, Boolean hometeam )
        {
            var result = new ExecutionResult<T>
            {
                Value = default( T )
            };

            var sf = hometeam ? _InfoClient.ShotLightFileHome : _InfoClient.ShotLightFileGuest;

            if( sf != null )
            {
                result.Value = shFunc.Invoke( sf.Game );
            }
            else
            {
                var gametype = hometeam ? "ShotsHome" : "ShotsGuest";
                result.AddError( "Could not connect to SELDEREX {0}", gametype );
            }

            return result;
        }

        protected ExecutionResult<T> CallShotsLightHome<T>( Func<ShotsLightGame, T> shFunc )
        {
            return CallShotsLight( shFunc, true );
        }

        protected ExecutionResult<T> CallShotsLightGuest<T>( Func<ShotsLightGame, T> shFunc )
        {
            return CallShotsLight( shFunc, false );
        }

        /// <summary>
        /// Reads FaceOffFile; the light variant below reads FOLightFile and reports the same
        /// "FaceOff" error text.
        /// </summary>
        protected ExecutionResult<T> CallFaceOff<T>( Func<FaceOffGame, T> sfFunc )
        {
            var result = new ExecutionResult<T>
            {
                Value = default( T )
            };

            var sf = _InfoClient.FaceOffFile;

            if( sf != null )
            {
                result.Value = sfFunc.Invoke( sf.Game );
            }
            else
            {
                result.AddError( "Could not connect to SELDEREX FaceOff" );
            }

            return result;
        }

        protected ExecutionResult<T> CallFaceOffLight<T>( Func<FOLightGame, T> sfFunc )
        {
            var result = new ExecutionResult<T>
            {
                Value = default( T )
            };

            var sf = _InfoClient.FOLightFile;

            if( sf != null )
            {
                result.Value = sfFunc.Invoke( sf.Game );
            }
            else
            {
                result.AddError( "Could not connect to SELDEREX FaceOff" );
            }

            return result;
        }

        protected ExecutionResult<T> CallToIHome<T>( Func<ToIGame, T> shFunc )
        {
            return CallToI( shFunc, true );
        }

        protected ExecutionResult<T> CallToIGuest<T>( Func<ToIGame, T> shFunc )
        {
            return CallToI( shFunc, false );
        }

        /// <summary>
        /// Time-on-ice files per team; errors name "TimeOnIceHome" or "TimeOnIceGuest".
        /// </summary>
        ExecutionResult<T> CallToI<T>( Func<ToIGame, T> shFunc, Boolean hometeam )
        {
            var result = new ExecutionResult<T>
            {
                Value = default( T )
            };

            var sf = hometeam ? _InfoClient.ToIFileHome : _InfoClient.ToIFileGuest;

            if( sf != null )
            {
                result.Value = shFunc.Invoke( sf.Game );
            }
            else
            {
                var gametype = hometeam ? "TimeOnIceHome" : "TimeOnIceGuest";
                result.AddError( "Could not connect to SELDEREX {0}", gametype );
            }

            return result;
        }

        /// <summary>
        /// With UseShellExecute true, the system opens path with its associated program, so a
        /// document opens in its default viewer; the working directory is the folder holding the
        /// file.
        /// </summary>
        protected void StartDefaultProcess( String path )
        {
            Process process = new Process();
            process.StartInfo = new ProcessStartInfo
            {
                FileName = path,
                WorkingDirectory = Path.GetDirectoryName( path ),
                UseShellExecute = true,

            };

            process.Start();
        }

        /// <summary>
        /// The event type is also its own payload type. When no payload is passed, the default is
        /// null for this reference type and a new instance is created and published. The published
        /// payload is returned so callers can keep or inspect it.
        /// </summary>
        protected TEventType FireEvent<TEventType>( TEventType payload = default( TEventType ) ) where TEventType : PubSubEvent<TEventType>, new()
        {
            var ev = _EventAggregator.GetEvent<TEventType>();

            if( payload == null )
            {
                payload = new TEventType();
            }

            ev.Publish( payload );

            return payload;
        }
    }
}
