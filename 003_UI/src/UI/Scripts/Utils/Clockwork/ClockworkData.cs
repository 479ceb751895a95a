/*
 * Serializable data classes whose public fields describe one recorded HTTP request. ClockworkData
 * is the root, holding method, URI, status and timings, plus nested headers, database queries, log
 * entries and a TimelineData of four phases. The classes hold no logic. A serializer that matches
 * by field name fills only the fields whose names match the source keys exactly.
 */
using System.Collections.Generic;

namespace UI.Scripts.Utils.Clockwork
{
    [System.Serializable]
    public class Headers
    {
        /// <summary>
        /// Each header is a list, since one header name can carry several values.
        /// </summary>
        public List<string> accept;
        public List<string> connection;
        public List<string> host;
    }

    /// <summary>
    /// One issued query, with its text, duration, the connection it used, and the file and line
    /// that issued it.
    /// </summary>
    [System.Serializable]
    public class DatabaseQuery
    {
        public string query;
        public double duration;
        public string connection;
        public string file;
        public int line;
        public string model;
    }

    /// <summary>
    /// Total, Initialisation, Boot and Run have identical fields; each describes one timeline phase
    /// by start, end and duration.
    /// </summary>
    [System.Serializable]
    public class Total
    {
        public double start;
        public double end;
        public double duration;
        public string description;
        /// <summary>
        /// Typed as object, so the entries have no fixed shape here.
        /// </summary>
        public List<object> data;
    }

    [System.Serializable]
    public class Initialisation
    {
        public double start;
        public double end;
        public double duration;
        public string description;
        public List<object> data;
    }

    [System.Serializable]
    public class Boot
    {
        public double start;
        public double end;
        public double duration;
        public string description;
        public List<object> data;
    }

    [System.Serializable]
    public class Run
    {
        public double start;
        public double end;
        public double duration;
        public string description;
        public List<object> data;
    }

    [System.Serializable]
    public class TimelineData
    {
        public Total total;
        public Initialisation initialisation;
        public Boot boot;
        public Run run;
    }

    [System.Serializable]
    public class Log
    {
        public string message;
        public string context;
        public string level;
        public double time;
        public string file;
        public int line;
    }

    [System.Serializable]
    public class ClockworkData
    {
        public string id;
        public int version;
        public double time;
        public string method;
        public string uri;
        public Headers headers;
        public string controller;
        /// <summary>
        /// Request, session and cookie data are kept as untyped object lists.
        /// </summary>
        public List<object> getData;
        public List<object> postData;
        public List<object> sessionData;
        public List<object> cookies;
        public double responseTime;
        /// <summary>
        /// The HTTP status code of the recorded response, for example 200.
        /// </summary>
        public int responseStatus;
        public List<DatabaseQuery> databaseQueries;
        public TimelineData timelineData;
        /// <summary>
        /// Log entries, each with a message, level, time, and the file and line that wrote it.
        /// </summary>
        public List<Log> log;
        public List<object> routes;
        public List<object> emailsData;
        public List<object> viewsData;
        /// <summary>
        /// A bare object holding whatever user data the source supplies.
        /// </summary>
        public object userData;
        public double responseDuration;
        public double databaseDuration;
    }
}
