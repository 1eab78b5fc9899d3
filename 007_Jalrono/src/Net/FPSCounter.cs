/*
 * Estimates a frame rate from the timestamps of recent Update calls, kept in a queue bounded by
 * Count; Get reads the last estimate and Reset restarts the window.
 */
using System;
using System.Collections.Generic;

namespace Jalrono.Net
{
    public class FPSCounter
    {
        double m_dMeasuredFPS;
        Queue<DateTime> m_xFpsQueue;

        public FPSCounter()
        {
            m_xFpsQueue = new Queue<DateTime>();
            // -1 marks that no estimate exists yet; Get returns it until the next Update.
            m_dMeasuredFPS = -1;
            Count = 20;
        }

        public int Count
        {
            get;
            set;
        }

        public double Get()
        {
            return m_dMeasuredFPS;
        }

        public void Reset()
        {
            m_xFpsQueue.Clear();
            m_xFpsQueue.Enqueue(DateTime.Now);
            m_dMeasuredFPS = -1;
        }

        public void Update()
        {
            // Update Queue
            DateTime now = DateTime.Now;

            // Example after Reset: a call 100 ms later holds two stamps, giving 1000 / (100 / 2) =
            // 20.
            m_xFpsQueue.Enqueue(now);

            // Remove oldest Entry
            DateTime queueBegin = (m_xFpsQueue.Count == Count) ? m_xFpsQueue.Dequeue() : m_xFpsQueue.Peek();

            // Calculate Current Framerate
            m_dMeasuredFPS = 1000.0 / ((now - queueBegin).TotalMilliseconds / m_xFpsQueue.Count);
        }
    }
}
