/*
 * Keeps a registry of ICheck rules keyed by an area and a token, held in three dictionaries at
 * once. There is a flat map on the joined "area.token" key, one map grouped by area and one
 * grouped by token. RegistCheck fills all three together when a key is first registered, so they
 * stay in step. The lookups only read from them, and GetCheck falls back to area "0" when the
 * exact pair has no rule.
 */
using System.Collections.Generic;
using System.Linq;
using ServiceContract.drarolia.Check; 

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Impl
{
    public class CheckServiceImpl : ICheckService
    {
        /// <summary>
        /// Flat map keyed by area + "." + token; it alone decides whether a registration is new.
        /// </summary>
        private readonly Dictionary<string, ICheck> _checks;
        /// <summary>
        /// area -&gt; (token -&gt; check); the inner map is created on the first registration for
        /// that area.
        /// </summary>
        private readonly Dictionary<string ,Dictionary<string,ICheck>> _checksByArea;
        /// <summary>
        /// token -&gt; (area -&gt; check); the mirror of the area index, so one check appears in
        /// both.
        /// </summary>
        private readonly Dictionary<string ,Dictionary<string,ICheck>> _checksByToken;
        /// <summary>
        /// Because the separator can also occur inside area or token, area "a" with token "b.c" and
        /// area "a.b" with token "c" both give key "a.b.c", and whichever registers second is
        /// dropped.
        /// </summary>
        private static string keySeparator=".";
        /// <summary>
        /// 注册规则
        /// </summary>
        public void RegistCheck(string area,string token, ICheck c)
        {
            var key = area + keySeparator + token;
            // A repeated area+token is ignored silently and the first registered check stays in
            // all three maps.
            if (!_checks.ContainsKey(key))
            {
                _checks.Add(key, c);
                Dictionary<string, ICheck> subdc=null;
                if (!_checksByArea.ContainsKey(area))
                {
                    subdc = new Dictionary<string, ICheck>();
                    _checksByArea.Add(area,subdc);
                }
                else
                {
                    _checksByArea.TryGetValue(area,out subdc);
                }
                // The key was new in _checks, so this token is not yet in the area's inner map and
                // Add does not throw.
                subdc?.Add(token,c);
                
                Dictionary<string, ICheck> subtc = null;
                if (!_checksByToken.ContainsKey(token))
                {
                    subtc = new Dictionary<string, ICheck>();
                    _checksByToken.Add(token, subtc);
                }
                else
                {
                    _checksByToken.TryGetValue(token, out subtc);
                }
                // Same reasoning as for the area map: the area is not yet in this token's inner
                // map.
                subtc?.Add(area, c);
            }
        }

        public CheckServiceImpl()
        {
            _checks = new Dictionary<string, ICheck>();
            _checksByArea = new Dictionary<string, Dictionary<string, ICheck>>();
            _checksByToken = new Dictionary<string, Dictionary<string, ICheck>>();
        }

        public void UnRegistCheck()
        {
          
        }

        public ICheck GetCheck(string area, string token)
        {
            // Tries the exact pair first.
            var key = area + keySeparator + token;
            if (_checks.ContainsKey(key))
            {
                 _checks.TryGetValue(key,out var c);
                 return c;
            }
            // Falls back to area "0" with the same token. For example, GetCheck("5", "X") with
            // only "0.X" registered returns that check, and returns null if neither key exists.
            key = "0" + keySeparator + token;
            _checks.TryGetValue(key,out var c1);
            return c1;
        }

        public List<ICheck> GetChecksByArea(string area)
        {
            // An unknown area gives null rather than an empty list, and a known one gives a new
            // list of its checks.
            if (_checksByArea.ContainsKey(area))
            {
                _checksByArea.TryGetValue(area, out var dc);
                return dc?.Values.ToList();
            }
            return null;
        }

        public List<ICheck> GetChecksByToken(string token)
        {
            // Same contract as GetChecksByArea: null for an unknown token, otherwise a new list of
            // the checks registered under it across areas.
            if (_checksByToken.ContainsKey(token))
            {
                _checksByToken.TryGetValue(token, out var dc);
                return dc?.Values.ToList();
            }
            return null;
        }
        /// <summary>
        /// 获取所有规则
        /// </summary>
        public List<ICheck> GetChecks()
        {
            
            // Builds a new list on each call, so callers may change it without touching the
            // registry.
            return _checks?.Values.ToList();
            
        }
    }
}
