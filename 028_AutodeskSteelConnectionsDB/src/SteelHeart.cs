/*
 * Keeps a worker process reporting progress to Revit while a long call runs, and reports when that
 * call stops signalling. StartBeating starts a background thread that calls
 * WorkerProgressNotifier.MarkProgress every 200 ms and counts the beats missed since the last life
 * sign. ImAlive, which the modeler processing event also calls, resets that count. If the count
 * passes InternalLifeSignFactor × MachinePerformanceFactor, the thread writes a journal comment,
 * sends a Heart analytics event and stops. StopBeating ends the loop, and all of this state sits
 * on one shared instance.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Autodesk.SteelConnections.ASRvtModeler;
using Autodesk.SteelConnectionsDB.Utils;

namespace Autodesk.SteelConnectionsDB
{
    internal class SteelHeart
    {
        /// <summary>
        /// Cleared by StopBeating and when the missed-beat limit trips; either one ends the
        /// MarkProgress loop at its next check.
        /// </summary>
        bool _bAlive;
        const int _nOutsideNotificationInterval = 200;
        /// <summary>
        /// Beats counted by the progress thread since the last ImAlive; the modeler event resets it
        /// from another thread.
        /// </summary>
        int _nMissedBeatsCounter;
        bool _bDuringNotificationPeriod;
        /// <summary>
        /// Only this thread's loop may keep running; assigning a new thread here makes any older
        /// loop exit.
        /// </summary>
        Thread _progressThread;
        public int InternalLifeSignFactor { get; set; } = 1000;
        public double MachinePerformanceFactor { get; set; } = 1;
        /// <summary>
        /// Subscribing only outside the primary process ties the reset event to the same processes
        /// in which StartBeating runs a thread.
        /// </summary>
        private SteelHeart()
        {
            if( !Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().IsPrimaryProcess() )
            {
                RevitModeler.OnModelerProcessing += new RevitModeler.ModelerProcessing( RevitModeler_OnModelerProcessing );
            }
        }

        private void RevitModeler_OnModelerProcessing()
        {
            ImAlive();
        }

        private static SteelHeart _instance = new SteelHeart();
        public static SteelHeart Instance
        {
            get
            {
                return _instance;
            }
        }

        public void StartBeating()
        {
            if( !Autodesk.Revit.DB.Steel.SteelModelManager.GetInstance().IsPrimaryProcess() )
            {
                Autodesk.Revit.DB.WorkerProgressNotifier.MarkProgress();

                if( _bDuringNotificationPeriod )
                {
                    string strTrace = "Cyborg: SteelHeart - Why do we StartBeating when another beating is in progress?";
                    ApplicationUtilities.WriteJournalComment( strTrace, true );
                }

                // Only traced, not refused: a second StartBeating while one is active still starts
                // another thread, and the earlier loop ends once it is no longer the current one.
                _bDuringNotificationPeriod = true;

                Thread progressThread = new Thread( new ThreadStart( MarkProgress ) );
                progressThread.IsBackground = true;
                _progressThread = progressThread;
                // Must come before Start, because the loop tests _bAlive first and a false value
                // left by StopBeating or a tripped limit would end it at once.
                ImAlive();
                progressThread.Start();
            }
        }

        public void StopBeating()
        {
            // Takes effect at the loop's next check, up to one 200 ms sleep later.
            _bAlive = false;
            if( !_bDuringNotificationPeriod )
            {
                string strTrace = "Cyborg: SteelHeart - Why do we StopBeating when no notification is in progress?";
                ApplicationUtilities.WriteJournalComment( strTrace, true );
            }
            _bDuringNotificationPeriod = false;
        }

        public void ImAlive()
        {
            _bAlive = true;
            _nMissedBeatsCounter = 0;
        }

        private void MarkProgress()
        {
            while( _bAlive && Thread.CurrentThread == _progressThread )
            {
                Autodesk.Revit.DB.WorkerProgressNotifier.MarkProgress();
                Thread.Sleep( _nOutsideNotificationInterval );
                // A newer StartBeating replaced this thread during the sleep; leaving here keeps
                // the stale loop from adding to the counter the new loop uses.
                if( Thread.CurrentThread != _progressThread )
                    break;
                _nMissedBeatsCounter++;

                // With the defaults the limit is 1000 × 1, so the 1001st beat without ImAlive
                // trips it after about 200 s; a factor of 1.5 raises the limit to 1500 beats.
                if( _nMissedBeatsCounter > InternalLifeSignFactor * MachinePerformanceFactor )
                {
                    // The call in progress has not notified us. It is probably hanged.
                    //
                    _bAlive = false;
                    // Clearing _bAlive ends this loop after the report, so one stalled period
                    // yields one report.
                    _nMissedBeatsCounter = 0;

                    //
                    // Inform ADP
                    //
                    string strTrace = "Cyborg: SteelHeart beat has stopped .";
                    ApplicationUtilities.WriteJournalComment( strTrace, true );

                    Dictionary<string, string> localDictKey4Val = new Dictionary<string, string>();
                    localDictKey4Val.Add( "SteelHeartHasStopped", DateTime.UtcNow.GetDateTimeFormats( 's' )[ 0 ].ToString() );
                    localDictKey4Val.Add( "SteelHeartMachinePerformanceFactor", MachinePerformanceFactor.ToString() );

                    string eventType = "Heart";
                    SteelADPAnalytics.Instance.CollectData( eventType, localDictKey4Val, false );
                }
            }
        }
    }
}
