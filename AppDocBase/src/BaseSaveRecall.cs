/*
 * Adapts the platform's save/recall and last-parameter stores to this application by overriding
 * the hard-option check in both classes. Each constructor only passes the platform, parameter
 * documents and app info to its base.
 */
using AppLibBase;
using AppMgrRemote;
using AppMainPlatform;
using System.Collections;
using System.Xml.Serialization;


namespace AppDocBase  {
    public class BaseSaveRecall : SaveRecall {

        public BaseSaveRecall(Platform platform,
            ParamBaseDoc[] Param,
            BaseAppInfo AppInfo)
            : base(platform, Param, AppInfo) {
        }

        protected override bool OnCheckHardOptionData(ArrayList HardOptData) {
            // The base check runs first, but the value returned is the SystemInfo singleton's
            // answer alone.
            bool b = base.OnCheckHardOptionData(HardOptData);
            b = AppLibBase.SystemInfo.Instance().CheckHardOptionData(HardOptData);

            return b;
        }
    }

    public class BaseSaveRecallLastParam : SaveRecallLastParam {

        public BaseSaveRecallLastParam(Platform platform,
             ParamBaseDoc[] Param,
            BaseAppInfo AppInfo)
            : base(platform, Param, AppInfo) {
        }

        protected override bool OnCheckHardOptionData(ArrayList HardOptData) {
            // Same order as in BaseSaveRecall: SystemInfo's result replaces the base result.
            bool b = base.OnCheckHardOptionData(HardOptData);
            b = AppLibBase.SystemInfo.Instance().CheckHardOptionData(HardOptData);

            return b;
        }
    }
}
