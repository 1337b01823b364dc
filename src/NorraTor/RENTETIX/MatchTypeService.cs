/*
 * Translates and checks match types for a data media ID through a cached IAPIInfoService for that
 * ID. Both public methods get the service from GetAPIInfoService, which fills a shared dictionary
 * once per ID under a lock.
 */
using SEAPICommons.common;
using System.Collections.Generic;


namespace NorraTor.RENTETIX
{
    public class MatchTypeService
    {
        private static Dictionary<int, IAPIInfoService> apiInfoServiceDic = null;

        private static readonly object apiInfoServiceLock = new object();


        public static string TransMatchType_CN(int dataMediaID, string agMatchType)
        {
            IAPIInfoService apiInfoService = GetAPIInfoService(dataMediaID);
            if (apiInfoService != null)
            {
                return apiInfoService.TransMatchType_CN(agMatchType);
            }
            else
            {
                // With no service, translation falls back to CLFunction using the same ID and raw
                // match type.
                return NorraTor.Function.CLFunction.TransAGMatchType(dataMediaID, agMatchType);
            }
        }


        /// <summary>
        /// With no service for the ID, every match type is reported as invalid.
        /// </summary>
        public static bool CheckMatchType(int dataMediaID, string matchType)
        {
            IAPIInfoService apiInfoService = GetAPIInfoService(dataMediaID);
            if (apiInfoService != null)
            {
                return apiInfoService.CheckMatchType(matchType);
            }
            else
                return false;
            
        }

        private static IAPIInfoService GetAPIInfoService(int dataMediaID)
        {
            IAPIInfoService apiInfoService = null;
            // Concurrent callers wait here, so each ID normally reaches the factory once; if
            // creation throws, nothing is stored and the next call retries.
            lock (apiInfoServiceLock)
            {
            if (apiInfoServiceDic == null)
            {
                apiInfoServiceDic = new Dictionary<int, IAPIInfoService>();
            }

            if (apiInfoServiceDic.ContainsKey(dataMediaID))
            {
                apiInfoService = apiInfoServiceDic[dataMediaID];
            }
            else
            {
                SEServiceFactory seServiceFactory = new SEServiceFactory();
                SEAuthHeader seAuthHeader = new SEAuthHeader();
                seAuthHeader.Se = dataMediaID;
                apiInfoService = seServiceFactory.createAPIInfoService(seAuthHeader);
                // A null service is stored too, so later calls for this ID get null without asking
                // the factory again.
                apiInfoServiceDic.Add(dataMediaID, apiInfoService);
            }
            }
            return apiInfoService;

        }



    }
}
