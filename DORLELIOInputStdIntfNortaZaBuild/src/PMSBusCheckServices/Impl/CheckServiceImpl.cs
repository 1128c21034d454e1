using System.Collections.Generic;
using System.Linq;
using ServiceContract.drarolia.Check; 

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Impl
{
    public class CheckServiceImpl : ICheckService
    {
        private readonly Dictionary<string, ICheck> _dc;
        private readonly Dictionary<string ,Dictionary<string,ICheck>> _ac;
        private readonly Dictionary<string ,Dictionary<string,ICheck>> _tc;
        private static string preix=".";
        /// <summary>
        /// 注册规则
        /// </summary>
        public void RegistCheck(string area,string token, ICheck c)
        {
            // Key is area + "." + token, for example "3.abc"; an area or token containing "." can
            // collide with another pair.
            var key = area + preix + token;
            // A duplicate area and token is ignored, so the first registration wins.
            if (!_dc.ContainsKey(key))
            {
                _dc.Add(key, c);
                Dictionary<string, ICheck> subdc=null;
                if (!_ac.ContainsKey(area))
                {
                    subdc = new Dictionary<string, ICheck>();
                    _ac.Add(area,subdc);
                }
                else
                {
                    _ac.TryGetValue(area,out subdc);
                }
                // Also indexes the check by area so GetChecksByArea can list it.
                subdc?.Add(token,c);
                
                Dictionary<string, ICheck> subtc = null;
                if (!_tc.ContainsKey(token))
                {
                    subtc = new Dictionary<string, ICheck>();
                    _tc.Add(token, subtc);
                }
                else
                {
                    _tc.TryGetValue(token, out subtc);
                }
                // Also indexes the check by token so GetChecksByToken can list it.
                subtc?.Add(area, c);
            }
        }

        public CheckServiceImpl()
        {
            _dc = new Dictionary<string, ICheck>();
            _ac = new Dictionary<string, Dictionary<string, ICheck>>();
            _tc = new Dictionary<string, Dictionary<string, ICheck>>();
        }

        public void UnRegistCheck()
        {
          
        }

        public ICheck GetCheck(string area, string token)
        {
            var key = area + preix + token;
            if (_dc.ContainsKey(key))
            {
                 _dc.TryGetValue(key,out var c);
                 return c;
            }
            // When the area has no entry, falls back to area "0" with the same token, and returns
            // null if that is missing too.
            key = "0" + preix + token;
            _dc.TryGetValue(key,out var c1);
            return c1;
        }

        /// <summary>
        /// Returns null, not an empty list, for an unknown area.
        /// </summary>
        public List<ICheck> GetChecksByArea(string area)
        {
            if (_ac.ContainsKey(area))
            {
                _ac.TryGetValue(area, out var dc);
                return dc?.Values.ToList();
            }
            return null;
        }

        /// <summary>
        /// Returns null, not an empty list, for an unknown token.
        /// </summary>
        public List<ICheck> GetChecksByToken(string token)
        {
            if (_tc.ContainsKey(token))
            {
                _tc.TryGetValue(token, out var dc);
                return dc?.Values.ToList();
            }
            return null;
        }
        /// <summary>
        /// 获取所有规则
        /// </summary>
        public List<ICheck> GetChecks()
        {
            
            // Returns a new list each call, so changing it leaves the registry untouched.
            return _dc?.Values.ToList();
            
        }
    }
}
