/*
 * Runs a TCP client on a background thread that exchanges Message objects with one endpoint
 * through two locked queues. Callers add outgoing messages with Send and poll incoming ones with
 * Recv. On each pass, the loop thread reads any available bytes into a buffer, decodes as many
 * messages as ProtoBufUtils.ReadTCP yields into the in-queue, then writes out every queued
 * outgoing message. The volatile flags _running and _shutdown, along with Error, are shared
 * between callers and the loop thread. Shutdown ends the loop and triggers one last send pass
 * before the socket closes.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using NorteNor;
using fenvibex;

namespace NorteNor
{
    // NOTE: A Multi Threaded Blocking Socket Client
    public class ServiceClient
    {
        /// <summary>
        /// Filled by the loop thread and drained by Recv; every access locks on the queue itself.
        /// </summary>
        Queue<Message> _in = new Queue<Message>( );
        /// <summary>
        /// Filled by Send and drained by SendMessages on the loop thread, under the same lock.
        /// </summary>
        Queue<Message> _out = new Queue<Message>( );

        Thread _thread;

        /// <summary>
        /// Passed to every encode and decode call made by the loop thread.
        /// </summary>
        public ProtoBuf.Meta.TypeModel TypeModel;

        /// <summary>
        /// Set from an exception message when decoding or sending fails; any non-empty value makes
        /// Running false.
        /// </summary>
        public volatile string Error;

        volatile bool _running;
        volatile bool _shutdown;

        public bool Running
        {
            get
            {
                return _running && _shutdown == false && String.IsNullOrEmpty( Error );
            }
        }

        public void Start( IPEndPoint endpoint )
        {
            // Set before the thread starts, so the while loop in Loop does not exit on its first
            // check.
            _running = true;
            _thread = new Thread( Loop );
            _thread.Name = typeof( ServiceClient ).Name;
            // As a background thread, it does not keep the process alive on exit.
            _thread.IsBackground = true;
            _thread.Start( endpoint );
        }

        public void Shutdown( )
        {
            _running = false;
            // _shutdown tells Loop, once it leaves the while loop, to make one more send pass
            // before closing.
            _shutdown = true;
        }

        public void Send( Message message )
        {
            lock ( _out )
            {
                _out.Enqueue( message );
            }
        }

        /// <summary>
        /// Returns at once: false with a null message when nothing has been decoded yet.
        /// </summary>
        public bool Recv( out Message message )
        {
            lock ( _in )
            {
                if ( _in.Count > 0 )
                {
                    message = _in.Dequeue( );
                    return true;
                }
                else
                {
                    message = null;
                    return false;
                }
            }
        }

        void Loop( object state )
        {
            try
            {
                IPEndPoint endpoint = ( IPEndPoint ) state;

                byte[] data = new byte[ 4096 ];
                // Counts the bytes currently buffered in data; ReadTCP takes it by ref, and the
                // next Read appends at this offset.
                int read = 0;

                TcpClient client = new TcpClient( endpoint.AddressFamily );
                client.Connect( endpoint );

                // message loop till the end of time
                while ( _running )
                {
                    bool idle = true;

                    // Checks Available first, so Read is only called when bytes are waiting and
                    // outgoing work is not held up.
                    if ( client.Available > 0 )
                    {
                        int n = client.GetStream( ).Read( data, read, data.Length - read );
                        if ( n > 0 )
                        {
                            idle = false;
                            read += n;

                            lock ( _in )
                            {
                                try
                                {
                                    Message message;
                                    while ( ( message = ProtoBufUtils.ReadTCP<Message>( data, ref read, TypeModel ) ) != null )
                                    {
                                        _in.Enqueue( message );
                                    }
                                }
                                catch ( System.Exception e )
                                {
                                    // A decode failure ends the loop and says why; the _in lock is
                                    // still held here.
                                    Error = e.Message;
                                    _running = false;
                                }
                            }
                        }
                    }

                    // idle stays true only if this pass neither read nor sent anything.
                    idle &= SendMessages( client );

                    if ( idle )
                    {
                        // Sleeps 1 ms when nothing was read or sent, to avoid spinning a core.
                        Thread.Sleep( 1 );
                    }

                }


                // Only Shutdown sets _shutdown; a decode or send failure leaves it false, so no
                // final send pass happens.
                if ( _shutdown )
                {
                    // for graceful shutdown, if we got cancelled but we have remaining messages to 
                    // deliver still, we will try to keep sending them
                    SendMessages( client );
                }

                try
                {
                    _running = false;

                    client.Close( );
                }
                catch ( Exception )
                {
                    _running = false;
                }

            }
            catch ( Exception )
            {
                // Any failure, connect included, lands here and clears _running; Error is not set
                // on this path.
                _running = false;
            }
        }

        /// <summary>
        /// Returns true when the out-queue was empty. On a write failure the dequeued message is
        /// lost and the ones after it stay queued.
        /// </summary>
        private bool SendMessages( TcpClient client )
        {
            bool idle = true;

            lock ( _out )
            {
                while ( _out.Count > 0 )
                {
                    idle = false;
                    Message message = _out.Dequeue( );
                    try
                    {
                        ProtoBufUtils.WriteTCP( client.GetStream( ), message, TypeModel );
                    }
                    catch ( Exception e )
                    {
                        // The connection is gone: the loop stops and says why.
                        Error = e.Message;
                        _running = false;
                        break;
                    }
                }
            }

            return idle;
        }
    }
}
