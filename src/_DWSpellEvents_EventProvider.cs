/*
 * Connects .NET event handlers to a COM component's outgoing _DWSpellEvents interface through a
 * connection point. Each add_ method finds the connection point on first use, from the container
 * given to the constructor. It then creates a new sink helper holding only that one delegate,
 * advises it, and keeps it in a list together with its cookie. The matching remove_ method finds
 * the first helper that carries an equal delegate for that event and unadvises it by cookie. When
 * that helper was the last one of any event, it releases the connection point and drops the list,
 * so the next add starts over. All add and remove calls lock on the instance because they share
 * the connection point and the list, and Dispose passes cleanup to Finalize.
 */
namespace WSPELLLib
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;

    internal sealed partial class _DWSpellEvents_EventProvider : _DWSpellEvents_Event, global::System.IDisposable
    {
        /// <summary>
        /// Set only by the constructor and read only by Init to look up the connection point;
        /// nothing in this class releases it.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per subscribed handler, for all event kinds, in subscription
        /// order. It is null before the first add and again after the last helper is removed, and
        /// the remove methods test for that null to return early.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means either not yet connected or fully disconnected; every add method tests it to
        /// decide whether Init must run first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs only under the lock from an add method, and only when m_ConnectionPoint is null.
        /// The list is reset to null together with the connection point, so creating a new empty
        /// list here drops no helpers.
        /// </summary>
        void Init()
        {
            IConnectionPoint pCP = null;
            // The GUID of the outgoing event interface. It must match what the component exposes,
            // or no connection point is found.
            System.Guid g = typeof(_DWSpellEvents).GUID;
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            // Stored only after the lookup returns, so if FindConnectionPoint throws, the provider
            // stays unconnected and the next add tries again.
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Every subscription gets its own sink helper and its own Advise call, so three handlers
        /// mean three live connections with three cookies rather than one shared sink.
        /// </summary>
        public void add_MisspelledWord(_DWSpellEvents_MisspelledWordEventHandler h)
        {
            // The lock on the instance lets only one add or remove call at a time touch the shared
            // connection point and helper list.
            lock (this)
            {
                // The first subscription, or the first one after everything was removed, looks up
                // the connection point here.
                if (null == m_ConnectionPoint) Init();

                _DWSpellEvents_SinkHelper helper = new _DWSpellEvents_SinkHelper();
                int cookie;
                // The returned cookie is the only handle for ending this connection later, so it
                // is kept on the helper.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only this delegate field is set, and the helper's fields for other events stay
                // null; the remove methods use that to tell helpers of different events apart.
                helper.m_MisspelledWordDelegate = h;
                // The helper is listed only after Advise succeeds. If Advise throws, the list is
                // unchanged, which after a first-time Init leaves it empty but not null.
                m_aEventSinkHelpers.Add(helper);
            }// lock(this)
        }
        /// <summary>
        /// Removes at most one subscription: the first helper in list order whose MisspelledWord
        /// delegate equals h. A handler added twice needs two removes, and a handler that was never
        /// added is ignored.
        /// </summary>
        public void remove_MisspelledWord(_DWSpellEvents_MisspelledWordEventHandler h)
        {
            lock (this)
            {
                // A null list means nothing is connected, so there is nothing to unadvise.
                if (null == m_aEventSinkHelpers) return;

                // len is the count before removal. It serves both as the loop bound and as the
                // test for the last helper below.
                int len = m_aEventSinkHelpers.Count;
                // Keeps the do-while from indexing an empty list, which happens when Init
                // succeeded but Advise then threw.
                if (len > 0)
                {
                    int i = 0; _DWSpellEvents_SinkHelper helper = null;
                    do
                    {
                        helper = (_DWSpellEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The null test skips helpers that belong to other events. Delegate
                        // equality compares target and method, so a separately created delegate
                        // for the same method on the same object still matches.
                        if (null != helper.m_MisspelledWordDelegate
                            && helper.m_MisspelledWordDelegate.Equals(h))
                        {
                            // The helper leaves the list before Unadvise, so if Unadvise throws,
                            // it is already gone and the connection point is kept.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Worked example: with two helpers listed, len is 2, so removing one
                            // only unadvises it. Removing the other then sees len 1, so the
                            // connection point is released and both fields are reset to null.
                            if (len == 1)	// is this our last helper?
                            {
                                // We need to release our ConnectionPoint reference to avoid locking
                                // the remote object
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Nulling the list too makes later removes return early and makes
                                // the next add run Init again.
                                m_aEventSinkHelpers = null;
                            }
                            // Stops after the first match; once an element has been removed,
                            // continuing would step through shifted indexes bounded by the old
                            // len.
                            break;
                        }
                    } while (++i < len);
                }
            }// lock(this)
        }

        /// <summary>
        /// Same steps as add_MisspelledWord, but the new helper carries only
        /// m_WordWithDigitsDelegate.
        /// </summary>
        public void add_WordWithDigits(_DWSpellEvents_WordWithDigitsEventHandler h)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint) Init();

                _DWSpellEvents_SinkHelper helper = new _DWSpellEvents_SinkHelper();
                int cookie;
                // If Advise throws, the exception reaches the caller and the new helper is never
                // listed.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_WordWithDigitsDelegate = h;
                m_aEventSinkHelpers.Add(helper);
            }// lock(this)
        }
        /// <summary>
        /// Matches only helpers whose m_WordWithDigitsDelegate equals h. A helper subscribed for
        /// another event is never removed here, even if it holds the same method.
        /// </summary>
        public void remove_WordWithDigits(_DWSpellEvents_WordWithDigitsEventHandler h)
        {
            lock (this)
            {
                if (null == m_aEventSinkHelpers) return;

                int len = m_aEventSinkHelpers.Count;
                if (len > 0)
                {
                    int i = 0; _DWSpellEvents_SinkHelper helper = null;
                    do
                    {
                        helper = (_DWSpellEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (null != helper.m_WordWithDigitsDelegate
                            && helper.m_WordWithDigitsDelegate.Equals(h))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The last-helper test counts helpers of every event, so the
                            // connection point stays open while any other event still has a
                            // subscriber.
                            if (len == 1)	// is this our last helper?
                            {
                                // We need to release our ConnectionPoint reference to avoid locking
                                // the remote object
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    } while (++i < len);
                }
            }// lock(this)
        }

        /// <summary>
        /// Same steps as the other add methods; the handler goes into m_MixedCaseWordDelegate.
        /// </summary>
        public void add_MixedCaseWord(_DWSpellEvents_MixedCaseWordEventHandler h)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint) Init();

                _DWSpellEvents_SinkHelper helper = new _DWSpellEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MixedCaseWordDelegate = h;
                m_aEventSinkHelpers.Add(helper);
            }// lock(this)
        }
        /// <summary>
        /// Only the first equal MixedCaseWord helper is removed; a handler that matches no helper
        /// changes nothing.
        /// </summary>
        public void remove_MixedCaseWord(_DWSpellEvents_MixedCaseWordEventHandler h)
        {
            lock (this)
            {
                if (null == m_aEventSinkHelpers) return;

                int len = m_aEventSinkHelpers.Count;
                if (len > 0)
                {
                    int i = 0; _DWSpellEvents_SinkHelper helper = null;
                    do
                    {
                        helper = (_DWSpellEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (null != helper.m_MixedCaseWordDelegate
                            && helper.m_MixedCaseWordDelegate.Equals(h))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Ends the connection made by the matching add, using the cookie saved
                            // there.
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (len == 1)	// is this our last helper?
                            {
                                // We need to release our ConnectionPoint reference to avoid locking
                                // the remote object
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    } while (++i < len);
                }
            }// lock(this)
        }

        /// <summary>
        /// Same steps as the other add methods; the handler goes into m_DoubledWordDelegate.
        /// </summary>
        public void add_DoubledWord(_DWSpellEvents_DoubledWordEventHandler h)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint) Init();

                _DWSpellEvents_SinkHelper helper = new _DWSpellEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DoubledWordDelegate = h;
                m_aEventSinkHelpers.Add(helper);
            }// lock(this)
        }
        /// <summary>
        /// Looks only at m_DoubledWordDelegate, with the same first-match, one-removal rule as the
        /// other remove methods.
        /// </summary>
        public void remove_DoubledWord(_DWSpellEvents_DoubledWordEventHandler h)
        {
            lock (this)
            {
                if (null == m_aEventSinkHelpers) return;

                int len = m_aEventSinkHelpers.Count;
                if (len > 0)
                {
                    int i = 0; _DWSpellEvents_SinkHelper helper = null;
                    do
                    {
                        helper = (_DWSpellEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (null != helper.m_DoubledWordDelegate
                            && helper.m_DoubledWordDelegate.Equals(h))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // With a single listed helper, len is 1 and the list is now empty, so
                            // the connection point is released and the provider returns to its
                            // unconnected state.
                            if (len == 1)	// is this our last helper?
                            {
                                // We need to release our ConnectionPoint reference to avoid locking
                                // the remote object
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    } while (++i < len);
                }
            }// lock(this)
        }

        /// <summary>
        /// Same steps as the other add methods; the handler goes into m_CapitalizationDelegate.
        /// </summary>
        public void add_Capitalization(_DWSpellEvents_CapitalizationEventHandler h)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint) Init();

                _DWSpellEvents_SinkHelper helper = new _DWSpellEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_CapitalizationDelegate = h;
                m_aEventSinkHelpers.Add(helper);
            }// lock(this)
        }
        /// <summary>
        /// Removes the first helper whose m_CapitalizationDelegate equals h; a null h matches
        /// nothing, because Equals is called on the stored delegate and returns false for null.
        /// </summary>
        public void remove_Capitalization(_DWSpellEvents_CapitalizationEventHandler h)
        {
            lock (this)
            {
                if (null == m_aEventSinkHelpers) return;

                int len = m_aEventSinkHelpers.Count;
                if (len > 0)
                {
                    int i = 0; _DWSpellEvents_SinkHelper helper = null;
                    do
                    {
                        helper = (_DWSpellEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (null != helper.m_CapitalizationDelegate
                            && helper.m_CapitalizationDelegate.Equals(h))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // As in the other remove methods, len counts helpers of all events,
                            // not only Capitalization ones.
                            if (len == 1)	// is this our last helper?
                            {
                                // We need to release our ConnectionPoint reference to avoid locking
                                // the remote object
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    } while (++i < len);
                }
            }// lock(this)
        }

        /// <summary>
        /// Same steps as the other add methods; the handler goes into
        /// m_ConditionallyChangeWordDelegate.
        /// </summary>
        public void add_ConditionallyChangeWord(_DWSpellEvents_ConditionallyChangeWordEventHandler h)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint) Init();

                _DWSpellEvents_SinkHelper helper = new _DWSpellEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ConditionallyChangeWordDelegate = h;
                m_aEventSinkHelpers.Add(helper);
            }// lock(this)
        }
        /// <summary>
        /// Looks only at m_ConditionallyChangeWordDelegate, with the same first-match, one-removal
        /// rule.
        /// </summary>
        public void remove_ConditionallyChangeWord(_DWSpellEvents_ConditionallyChangeWordEventHandler h)
        {
            lock (this)
            {
                if (null == m_aEventSinkHelpers) return;

                int len = m_aEventSinkHelpers.Count;
                if (len > 0)
                {
                    int i = 0; _DWSpellEvents_SinkHelper helper = null;
                    do
                    {
                        helper = (_DWSpellEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (null != helper.m_ConditionallyChangeWordDelegate
                            && helper.m_ConditionallyChangeWordDelegate.Equals(h))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise uses the cookie stored on this helper when it was advised.
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (len == 1)	// is this our last helper?
                            {
                                // We need to release our ConnectionPoint reference to avoid locking
                                // the remote object
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    } while (++i < len);
                }
            }// lock(this)
        }

        /// <summary>
        /// Same steps as the other add methods; the handler goes into m_EndOfTextDelegate.
        /// </summary>
        public void add_EndOfText(_DWSpellEvents_EndOfTextEventHandler h)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint) Init();

                _DWSpellEvents_SinkHelper helper = new _DWSpellEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_EndOfTextDelegate = h;
                m_aEventSinkHelpers.Add(helper);
            }// lock(this)
        }
        /// <summary>
        /// Looks only at m_EndOfTextDelegate; if the list was dropped by an earlier last removal,
        /// it returns at once.
        /// </summary>
        public void remove_EndOfText(_DWSpellEvents_EndOfTextEventHandler h)
        {
            lock (this)
            {
                if (null == m_aEventSinkHelpers) return;

                int len = m_aEventSinkHelpers.Count;
                if (len > 0)
                {
                    int i = 0; _DWSpellEvents_SinkHelper helper = null;
                    do
                    {
                        helper = (_DWSpellEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (null != helper.m_EndOfTextDelegate
                            && helper.m_EndOfTextDelegate.Equals(h))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Releasing here, under the lock, means no add can use the connection
                            // point between its release and the reset to null.
                            if (len == 1)	// is this our last helper?
                            {
                                // We need to release our ConnectionPoint reference to avoid locking
                                // the remote object
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    } while (++i < len);
                }
            }// lock(this)
        }

        /// <summary>
        /// Same steps as the other add methods; the handler goes into m_UndoChangeDelegate.
        /// </summary>
        public void add_UndoChange(_DWSpellEvents_UndoChangeEventHandler h)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint) Init();

                _DWSpellEvents_SinkHelper helper = new _DWSpellEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_UndoChangeDelegate = h;
                m_aEventSinkHelpers.Add(helper);
            }// lock(this)
        }
        /// <summary>
        /// Looks only at m_UndoChangeDelegate, with the same first-match, one-removal rule.
        /// </summary>
        public void remove_UndoChange(_DWSpellEvents_UndoChangeEventHandler h)
        {
            lock (this)
            {
                if (null == m_aEventSinkHelpers) return;

                int len = m_aEventSinkHelpers.Count;
                if (len > 0)
                {
                    int i = 0; _DWSpellEvents_SinkHelper helper = null;
                    do
                    {
                        helper = (_DWSpellEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (null != helper.m_UndoChangeDelegate
                            && helper.m_UndoChangeDelegate.Equals(h))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (len == 1)	// is this our last helper?
                            {
                                // We need to release our ConnectionPoint reference to avoid locking
                                // the remote object
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    } while (++i < len);
                }
            }// lock(this)
        }

        /// <summary>
        /// Same steps as the other add methods; the handler goes into m_ReplaceWordDelegate.
        /// </summary>
        public void add_ReplaceWord(_DWSpellEvents_ReplaceWordEventHandler h)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint) Init();

                _DWSpellEvents_SinkHelper helper = new _DWSpellEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ReplaceWordDelegate = h;
                m_aEventSinkHelpers.Add(helper);
            }// lock(this)
        }
        /// <summary>
        /// Looks only at m_ReplaceWordDelegate, with the same first-match, one-removal rule.
        /// </summary>
        public void remove_ReplaceWord(_DWSpellEvents_ReplaceWordEventHandler h)
        {
            lock (this)
            {
                if (null == m_aEventSinkHelpers) return;

                int len = m_aEventSinkHelpers.Count;
                if (len > 0)
                {
                    int i = 0; _DWSpellEvents_SinkHelper helper = null;
                    do
                    {
                        helper = (_DWSpellEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (null != helper.m_ReplaceWordDelegate
                            && helper.m_ReplaceWordDelegate.Equals(h))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (len == 1)	// is this our last helper?
                            {
                                // We need to release our ConnectionPoint reference to avoid locking
                                // the remote object
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    } while (++i < len);
                }
            }// lock(this)
        }

        /// <summary>
        /// Same steps as the other add methods; the handler goes into m_DeleteWordDelegate.
        /// </summary>
        public void add_DeleteWord(_DWSpellEvents_DeleteWordEventHandler h)
        {
            lock (this)
            {
                if (null == m_ConnectionPoint) Init();

                _DWSpellEvents_SinkHelper helper = new _DWSpellEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DeleteWordDelegate = h;
                m_aEventSinkHelpers.Add(helper);
            }// lock(this)
        }
        /// <summary>
        /// Looks only at m_DeleteWordDelegate, with the same first-match, one-removal rule.
        /// </summary>
        public void remove_DeleteWord(_DWSpellEvents_DeleteWordEventHandler h)
        {
            lock (this)
            {
                if (null == m_aEventSinkHelpers) return;

                int len = m_aEventSinkHelpers.Count;
                if (len > 0)
                {
                    int i = 0; _DWSpellEvents_SinkHelper helper = null;
                    do
                    {
                        helper = (_DWSpellEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (null != helper.m_DeleteWordDelegate
                            && helper.m_DeleteWordDelegate.Equals(h))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (len == 1)	// is this our last helper?
                            {
                                // We need to release our ConnectionPoint reference to avoid locking
                                // the remote object
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // After this, both shared fields are null again, the same state as
                                // right after construction.
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    } while (++i < len);
                }
            }// lock(this)
        }

        /// <summary>
        /// Nothing is connected here; the connection point is looked up only on the first add.
        /// </summary>
        public _DWSpellEvents_EventProvider(object connectionPointContainer)
        {
            // The cast throws InvalidCastException when the object does not implement
            // IConnectionPointContainer, so a wrong object fails at construction, not at the first
            // add.
            m_ConnectionPointContainer = (IConnectionPointContainer)connectionPointContainer;
        }// ..ctor()

        /// <summary>
        /// Runs the Finalize cleanup directly, then tells the garbage collector not to finalize
        /// this instance.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            // Without this call, the finalizer could run again later on an instance whose cleanup
            // Dispose has already done.
            System.GC.SuppressFinalize(this);
        }
    }// class _DWSpellEvents_EventProvider
}// namespace WSPELLLib
