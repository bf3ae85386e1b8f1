/*
 * Stores SCPI header patterns as a tree of TreeNode lists and resolves incoming headers to the
 * object registered at the end of a pattern. AddCommand splits a pattern at ':' into nodes, turns
 * a bracketed segment into an optional node, reuses an existing sibling that has the same name
 * ignoring case, and attaches the object to the last node. SearchCommand normalises the header and
 * walks the tree token by token through searchCommand. When that walk fails, it retries from
 * RetryInfo entries that were pushed wherever a matched node had siblings with the same native
 * header. m_tree, m_currentLevelArray and the m_retryNode stack are shared by these methods, and
 * each search clears the stack before it starts.
 */
using System;
using System.Collections;

namespace AppMainPlatform.Scpi
{
    /// <summary>
    /// SCPIコマンドを解析し、該当するSCPIオブジェクトを検索するクラスです[LOGGER保護対象可]
    /// </summary>
    /// <remarks>
    /// AddCommandメソッドで解析したSCPIをnodeに適した方法で保管して配列の参照登録をします、
    /// その上でSearchCommandメソッドでTreeを参照して該当nodeの登録パラメータを配列に格納して正常な参照Strng形式で返却します
    /// マルチ返信はメソッドのクラス内で管理していくため別途保管は 不要
    /// </remarks>
    public class TreeMgr
    {
        /// <summary>全体を管理するMgr配列</summary>
        private System.Collections.ArrayList m_tree;
        /// <summary>現在参照配列</summary>
        private System.Collections.ArrayList m_currentLevelArray;
        /// <summary>リトライ用管理配列</summary>
        private System.Collections.Stack m_retryNode;
        /// <summary>
        /// サーチを行うときに途中の検索ノードをポップし直す深さ(検索用途中Node数)の上限プロパティ被覆率向上が図れるが速度が下がる
        /// </summary>
        /// <remarks>0以下設定時は上限設定を行わない(全体検索)</remarks>
        public int RetryLimit   // 2008.9.25 更なる被覆率向上施策で調査用にProperty化して公開(通常運用はIgnore)
        {
            // プロパティの参照型 代入ともにm_retryLimit変数に格納
            get { return m_retryLimit; }
            // プロパティの更新型　代入ともにm_retryLimit変数に格納
            set { m_retryLimit = value; }
        }
        /// <summary>リトライ処理を行う最大階層 -1でリトライ処理を解除(実装時性能が落ちるため高負荷時には下げる)</summary>
        private int m_retryLimit = -1;

        /// <summary>
        /// TreeMgrを構成して必要な要素を格納するクラスです
        /// </summary>
        public TreeMgr()
        {
            m_tree = new System.Collections.ArrayList();
            m_retryNode = new System.Collections.Stack();
            ClearCurrentNodeInfo();
        }
        /// <summary>
        /// 初期化を行なうメソッドです
        /// </summary>
        public void Initialize()
        {
            m_tree.Clear();
            m_currentLevelArray = m_tree;
            m_retryNode.Clear();
        }
        /// <summary>
        /// SCPIを解析しTreeに該当階層を参照構築させます
        /// </summary>
        /// <param name="command">SCPIコマンド</param>
        /// <param name="refObject">SCPIの入り口（最終階層）にぶら下げる値</param>
        /// <returns>true 登録成功</returns>
        public bool AddCommand(string command, object refObject)
        {
            // Passing null for the builder skips native header generation.
            return (entryCommand(command, refObject, null));
        }
        /// <summary>
        /// SCPIを解析しTreeに該当階層を参照構築させて、ネイティブのSCPIヘッダを返します
        /// </summary>
        /// <param name="command">SCPIコマンド</param>
        /// <param name="refObject">SCPIの入り口（最終階層）にぶら下げる値</param>
        /// <param name="nativeHeaderName">ネイティブのSCPIヘッダ</param>
        /// <returns>true 登録成功</returns>
        public bool AddCommand(string command, object refObject, ref string nativeHeaderName)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            bool returnValue = entryCommand(command, refObject, sb);
            // nativeHeaderName is left untouched when registration fails.
            if (returnValue)
            {
                nativeHeaderName = sb.ToString();
            }
            return (returnValue);
        }

        /// <summary>
        /// 検索対象の開始位置を初期化するメソッドです
        /// </summary>
        /// <remarks>
        /// 入り口を:ではじめて:で検索した場合、毎回Rootから検索を行いますので、STBと:のセット通知時等にご利用ください
        /// </remarks>
        public void ClearCurrentNodeInfo()
        {
            m_currentLevelArray = m_tree;
            m_retryNode.Clear();
        }

        /// <summary>
        /// Treeを検索するメソッドです
        /// </summary>
        /// <param name="command">SCPIコマンドから?を除いた文字列</param>
        /// <param name="isQuery">?つきで検索か否か (true:通常状態検索)</param>
        /// <returns>検索した結果の格納エレメントを返却します　オブジェクトのキャストはご利用の方法で適切に行ってください</returns>
        public object SearchCommand(string command, out bool isQuery)
        {
            System.Collections.ArrayList convertParamAry;
            return (SearchCommand(command, out isQuery, out convertParamAry));
        }

        /// <summary>
        /// Treeを検索するメソッドです
        /// </summary>
        /// <param name="command">SCPIコマンドから?を除いた文字列</param>
        /// <param name="isQuery">?つきで検索か否か (true:通常状態検索)</param>
        /// <param name="convertParamAry">コマンド内に記述されたConvertParamの配列を返却する(返却された配列が0長で成功の場合エレメントなし)</param>
        /// <returns>検索した結果の格納エレメントを返却します　オブジェクトのキャストはご利用の方法で適切に行ってください</returns>
        public object SearchCommand(string command, out bool isQuery, out System.Collections.ArrayList convertParamAry)
        {
            string workStr = string.Empty;
            m_retryNode.Clear();
            // Both branches restart at the root, so a header is always resolved from the top. The
            // leading ':' is added when missing because searchCommand starts reading the first
            // token at index 1.
            if (command.StartsWith(":")) // 常は入り口の：を省略されてくるため、0番以下でない場合workStr=":"+commandとする
            {
                ClearCurrentNodeInfo(); // ":" で始まる場合のみRootから検索を行う=１～ｎ（ｎは1以上）が前のコマンドの:以下の階層をCurrentで処理を継続
                workStr = command;
            }
            else
            {
                ClearCurrentNodeInfo(); // 省略時は左記発生時は対象外のため開始エレメントをRootに
                workStr = ":" + command;
            }
            // Only one trailing '?' is removed and reported through isQuery.
            if (workStr.EndsWith("?")) // 照会関係を取得
            {
                isQuery = true;
                workStr = workStr.Substring(0, (workStr.Length - 1)); // String末尾を削除して対象外
            }
            else
            {
                isQuery = false; // 強制的に?なしの状態
            }
            convertParamAry = new System.Collections.ArrayList(); // ConvertParamのArray初期化
            object returnValue = searchCommand(workStr, ref convertParamAry, false); // 通常検索
            if (returnValue == null) // 見つからなかった場合の再検索処理
            {
                // Each retry pops one saved branch point and may push new ones; the loop stops at
                // the first match or when no branch points remain.
                while (m_retryNode.Count != 0) // リトライが無効になるまで検索を行う
                {
                    returnValue = searchCommand(workStr, ref convertParamAry, true); // リトライ検索 // 2008.08.09 特定の用途において２回以上送信されていない場合のハングアップに対する対応
                    if (returnValue != null)
                    {
                        break;
                    }
                }
            }
            return (returnValue);
        }

        /// <summary>
        /// 登録を行なったTreeをDumpします
        /// </summary>
        public void DumpTree()
        {
            System.Console.Out.WriteLine("#### SCPI Tree Dump Start ####");
            dumpArray(m_tree, 0);
            System.Console.Out.WriteLine("##### SCPI Tree Dump End #####");
        }

        /// <summary>SCPIコマンドを解析し、該当するSCPIオブジェクトを検索するクラス</summary>
        /// <param name="scpiName">SCPIコマンドから?を除いた文字列</param>
        /// <param name="convertParamAry">コマンド内に記述されたConvertParamの配列を返却する(返却された配列が0長で成功の場合エレメントなし)</param>
        /// <param name="isRetry">リトライ検索を行うか</param>
        /// <returns>検索した結果の格納エレメントを返却します　オブジェクトのキャストはご利用の方法で適切に行ってください</returns>
        private object searchCommand(string scpiName, ref System.Collections.ArrayList convertParamAry, bool isRetry)
        {
            // 参照値と参照腕を戻り値とする ※ref指定はCall元からは時間の経過で状態が変わるためNG
            bool getParam = true;// parameter 取得フラグ  初期はTRUEで次の入力の参照を行い、Nodeで取得しOptionの場合にFALSEをセットして同じ内容の参照を促す
            bool isOmitted = false;// 省略解消Flag
            string paramObject = string.Empty; // parameter　格納Obj
            string node = string.Empty; // 入力Nodeの抽出部分格納
            object returnValue = null; // 最終格納部分の格納Ob
            System.Collections.ArrayList nextNode = null;

            System.Collections.ArrayList searchAry = m_currentLevelArray;
            int arrayIndex = 0;
            int workStr = 0;
            int workStrEnd = 0;
            bool isContinue;
            // A retry resumes at a saved branch point. It uses the same sibling list one position
            // past the node that matched before, with the token position set back to the ':' in
            // front of that token.
            if (isRetry)
            {
                RetryInfo ri = (RetryInfo)m_retryNode.Pop();
                workStrEnd = ri.ParentNodeEnd;
                searchAry = ri.SearchAry;
                arrayIndex = ri.StartIndex;
                int paramCount = ri.ParamCount;
                // このnodeから処理前までに追加されたConvertParamがあれば、それを除外します。
                // リトライ中で下位のnodeに到達できない場合は、削除された後に再び追加されます。
                // リトライで探索されていくのは、下位から順の為、正しい順序で追加されます。
                if (convertParamAry.Count > paramCount)
                {
                    convertParamAry.RemoveRange(paramCount, (convertParamAry.Count - paramCount));
                }
            }

            isContinue = true;
            while (isContinue)
            {
                // :SENSe:FUNCtion'VOLTage:DC' 参照文字列の解析(文字列指定の場合の分解)
                if (getParam) // 初回は必ずここを通る
                {
                    // 前回の:の位置の次の文字から:を探します。
                    workStr = workStrEnd + 1;
                    // A token runs from just after one ':' to the next ':' or the end. For
                    // ":SENSe:VOLTage" the first token is "SENSe" (indices 1..5), and workStrEnd
                    // stops on the ':' at 6.
                    workStrEnd = scpiName.IndexOf(":", workStr);
                    if (workStrEnd == -1)
                    {// 残り文字列の長さを入れる
                        workStrEnd = scpiName.Length;
                    }
                    node = scpiName.Substring(workStr, (workStrEnd - workStr));
                }
                else
                {
                    // With getParam false the previous token is kept, so after an optional node
                    // has been passed through it is tried again at the next level.
                    getParam = true;
                }

                for (int cnt = searchAry.Count; arrayIndex < cnt; arrayIndex++) // あらゆる命令は末端ノードからVectorを渡し、↓の処理下位のNodeを構築する
                {
                    TreeNode trNode = (TreeNode)searchAry[arrayIndex];
                    // 判定 解析したコマンドから得た文字列と入力文字を比較してString型で入力された文字列と同様の場合trueを返す
                    if (!isOmitted && trNode.Compare(node, out paramObject))
                    {
                        nextNode = trNode.NextLayerNode; // 次の下位nodeを指定
                        returnValue = trNode.RefObject; // Nodeが有効な戻り値を返す
                        getParam = true; // 通常状態、次のNodeを参照
                        // No branch point is saved when the node has no same-header siblings, when
                        // it is the last sibling, or when the stack already holds RetryLimit
                        // entries. Only -1 removes the cap; 0 or any other negative value stops
                        // every push.
                        if((trNode.ApproximateCount == 0) || (arrayIndex >= cnt - 1) || ((m_retryLimit != -1) && (m_retryLimit <= m_retryNode.Count)))
                        {
                            break;
                        }
                        else // ApproximateCount>0  リトライが必要な場合
                        {
                            // workStr - 1 is the ':' in front of this token, so the retry rereads
                            // the same token against the next sibling. The current parameter count
                            // lets the retry drop parameters added from here on.
                            m_retryNode.Push(new RetryInfo(searchAry, arrayIndex + 1, workStr - 1, convertParamAry.Count));
                        }
                        break; // returnValueが有効トリガの初回のみ下記処理を実行　絶えず見させても初回のみ以外反応しないから停止(四捨五入か上位桁切り捨て)
                    }
                    else if (trNode.IsOptionNode) // 省略可能Nodeの場合
                    {
                        // An optional node is entered without consuming the token. The scan
                        // continues, so a later sibling that matches still replaces it.
                        nextNode = trNode.NextLayerNode; // 省略可能フラグが立っている場合、抜けてくる場合に処理
                        returnValue = trNode.RefObject; // 途中listDic nullで無い場合 最終値入力につき戻り値入力
                        // SampleScpi.scipのオプション無しのコマンドが:NODE1:NODE2?
                        // NODE1[:NODE2]?とすると:NODE1?がマッチしない問題の対応です
                        if (trNode.IsParamConvert) // ParamConvertTableとの変換が可能なNodeはDefaultParamConvertを参照
                        {
                            paramObject = trNode.DefaultParamConvert;  
                        }
                        getParam = false; // 未入力で次参照へ移行しないための付加「再参照を行う」
                    }
                }
                // No match and no optional node at this level ends the walk with returnValue null,
                // because returnValue is reset whenever a new level is entered.
                if (nextNode == null)
                {
                    isContinue = false;
                }
                else if (nextNode.Count == 0) // 末端までセットされて、解析も終了していれば下記処理を実行
                {
                    // At a leaf, success needs the whole header consumed and, outside omitted
                    // mode, the last token matched rather than skipped through an optional node.
                    if ((workStrEnd != scpiName.Length))
                    {
                        returnValue = null;// 解析が終わっていなければfalseを返す
                    }
                    else if (!isOmitted && !getParam)
                    { // 未入力オプションを検出した場合return value=nullのままで応答
                        returnValue = null;
                    } // ※建前上はルーチンに失当が無いが念のため
                    isContinue = false;
                }
                else
                {
                    // When the header is used up but the node has children, a consumed token with
                    // an object ends the search here. With no object, omitted mode is switched on
                    // to look for an object in optional nodes below.
                    if (workStrEnd == scpiName.Length) // 末端に到達
                    {
                        if (returnValue != null) // 登録オブジェクトが格納エレメントに存在
                        {
                            if (getParam)
                            {
                                isContinue = false;
                            }
                            else if (isOmitted) // Scpi規定でTRUE認識の項目 連続入力指定は第２引数以降に不正
                            {
                                isContinue = false;
                            }
                        }
                        else if (getParam) // 1st Paramの場合
                        {
                            // Example: with "NODE1[:NODE2]" registered, ":NODE1" matches NODE1,
                            // which has no object, so the next level follows the optional NODE2
                            // without comparing and returns NODE2's object.
                            getParam = false; // 次回は再度SearchAryを参照する
                            isOmitted = true; // そのほかの状態を再帰Searchする

                        }
                    }

                    if (isContinue) // 次の階層へ移行
                    {
                        searchAry = nextNode; // arrayIndexは維持(再度比較処理を入れるパスが無い限り...)
                        nextNode = null; // nextNodeのリセット
                        // Descending clears returnValue, so an object found higher up is not
                        // returned for a partial match below.
                        returnValue = null;
                        arrayIndex = 0; // String分割の階層が同じということはarrayAryの検索一巡したiへ移行で到達できないため0
                    }
                }
                // Conversion parameters are collected in level order, and retries trim the list
                // back to their saved count.
                if (paramObject.Length != 0)
                {
                    convertParamAry.Add(paramObject); // ConvertParamTable検索キー配列初期化 格納先を同じにしたことによりオプション検索が次回から行われることに注意
                    paramObject = string.Empty;
                }
            }
            if (returnValue != null) // 戻り値がNULLでない場合
            {
                // Records the level where the match ended; SearchCommand resets it to the root
                // before each search.
                m_currentLevelArray = searchAry; // 次回参照すべき階層を記録
            }
            return returnValue;
        }

        /// <summary>Treeに登録を行う内部メソッド</summary>
        /// <param name="command">解析するSCPI命令</param>
        /// <param name="refObject">参照先のオブジェクト</param>
        /// <param name="sb">nativeヘッダ名　null指定でnativeヘッダ生成しない</param>
        /// <returns>登録の成否</returns>
        private bool entryCommand(string command, object refObject, System.Text.StringBuilder sb)
        {
            // Registration walks down from the root, and current is the sibling list that the next
            // token is placed into.
            System.Collections.ArrayList current = m_tree;
            if (command == null || command.Length == 0)
            {
                return false;
            }
            // :SENSe:FUNCtion'VOLTage:DC', [:SENSe:VOLTage:AC]:RANGe?
            TreeNode treeNode = null;
            int nodeBegin = 0;
            int nodeEnd = 0;
            bool omitStart = false;
            // A leading '[' shifts parsing by one so that the first token starts after "[:" and is
            // treated as optional.
            if (command.StartsWith("["))
            {
                nodeBegin++;
                nodeEnd++;
                omitStart = true;
            }
            while (nodeEnd != command.Length)
            {
                // SCPIの:で区切られた部分を解析してNodeに置き換える abc:def:ghi のままだと入っていかない処理にしたいため
                bool isLast = false;
                nodeBegin = nodeEnd + 1;
                int fChIdx = nodeBegin;
                while (true)
                {
                    // A ':' directly after '|' does not end the token, so that ':' stays inside
                    // the token.
                    nodeEnd = command.IndexOf(":", fChIdx);
                    if (-1 == nodeEnd)
                    {
                        nodeEnd = command.Length;
                        break;
                    }
                    else if ('|' != command[nodeEnd - 1])
                    {
                        break;
                    }
                    fChIdx = nodeEnd + 1;
                }
                string nodeNameStr;
                if (omitStart)
                {
                    // Inside a bracket, the token must close with ']' before the next ':' or the
                    // end, as in "SENSe]", or close and reopen with "][" for back-to-back optional
                    // nodes, as in "[:A][:B]". Anything else fails the registration, so a bracket
                    // holds exactly one node.
                    if (']' == command[nodeEnd - 1])
                    {// ２トークン目以降の:XX:[YY]のパターンを検査
                        nodeNameStr = command.Substring(nodeBegin, nodeEnd - 1 - nodeBegin);
                        omitStart = false; // 開始はfalse
                        // isLast marks the node optional in createNode and keeps it out of the
                        // native header; the loop still goes on to the next token.
                        isLast = true; // この処理を最後に書き込んで終了
                    }
                    else if (']' == command[nodeEnd - 2] && '[' == command[nodeEnd - 1])
                    {// 1トークン目の[XX]:YYのパターンを調査
                        nodeNameStr = command.Substring(nodeBegin, nodeEnd - 2 - nodeBegin);
                        isLast = true; // この処理を最後に書き込んで終了
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // A token ending in '[' is a normal node followed by an optional one, as in
                    // "NODE1[:NODE2]".
                    if ('[' == command[nodeEnd - 1])
                    { // [YY]:XX ドメイン先頭検査
                        nodeNameStr = command.Substring(nodeBegin, nodeEnd - 1 - nodeBegin);
                        omitStart = true;
                    }
                    else
                    { // YY:XX ドメイン後半検査
                        nodeNameStr = command.Substring(nodeBegin, nodeEnd - nodeBegin);
                    }
                }
                // An empty name, for example from "::", fails registration.
                if (nodeNameStr == null || nodeNameStr.Length == 0)
                {
                    return false; // CommonData定義不成立
                }

                // An existing sibling with the same name is reused, so registering "SENSe:VOLTage"
                // and "SENSe:CURRent" shares one SENSe node.
                treeNode = createNode(current, nodeNameStr, isLast); // TreeNodeの構築
                // Every node on the path ends up with a child list, which is empty at a leaf.
                // searchCommand treats an empty list as a leaf, and dumpArray reads the list
                // without a null check.
                if (treeNode.NextLayerNode == null)
                {
                    treeNode.NextLayerNode = new System.Collections.ArrayList(); // 上位ノードにデータあり
                }
                current = treeNode.NextLayerNode; // 次の下位NodeをCurrentに
                if (sb != null && isLast != true) // ネイティブのヘッダを生成
                {
                    sb.Append(':');
                    sb.Append(treeNode.GetNativeHeaderString());
                }
            }
            if (treeNode == null) // SPACEだけの指定だった場合の対策
            {
                return (false);
            }
            // Only the last node gets the object, and registering the same path again replaces it.
            treeNode.RefObject = refObject;
            return true;
        }

        /// <summary>TreeNodeを作成し、Nodeを構築を行うメソッド</summary>
        /// <param name="nodeArray">既に登録済みのnode配列</param>
        /// <param name="nodeName">新規に登録のnode</param>
        /// <param name="isOmit">省略指定のnodeか(true:省略可能)</param>
        /// <returns>解析したTreeNode情報のオブジェクト</returns>
        private TreeNode createNode(System.Collections.ArrayList nodeArray, string nodeName, bool isOmit)
        {
            int myCount = nodeArray.Count;
            TreeNode newNode;
            for (int workCount = 0; workCount < myCount; workCount++)
            {
                newNode = (TreeNode)nodeArray[workCount];
                // 同じNodeの配列内に登録のあるNodeのString型の値と解析したNodeが同じかを比較して見て該当している場合一致したNodeを返す
                if (string.Compare(nodeName, newNode.RegistString, true) == 0)
                {
                    return newNode;
                }
            }
            newNode = new TreeNode(nodeName, isOmit);
            // Siblings whose native header equals the new node's exactly, case included, are
            // counted as approximate on both sides. searchCommand saves a branch point when a node
            // with a nonzero count matches.
            for (int workCount = 0; workCount < myCount; workCount++)
            {
                // 近似Node検出用 エレメント(nodeArray)内の省略文字(VOL)の数を取得してnodeArray中のNodeのConvertNodeStringをカウント
                // nodeArray内のNodeのConvertNodeStringと一致したNodeを探し一致があれば、近似Nodeと判断しApproxcimateCountをカウントする
                // 近似Node検出はannounce()前の配列のエレメントが対象に成らない 例[ABC:]DEFを登録してからABC:VOLを入力で近似を判断する行程。
                if (string.Compare(((TreeNode)nodeArray[workCount]).GetNativeHeaderString(), newNode.GetNativeHeaderString(), false) == 0) /* case.sensitive対応 ABC:VOLはABC:vOLとは別扱い。*/
                {
                    ((TreeNode)nodeArray[workCount]).ApproximateCount++;
                    newNode.ApproximateCount++;
                }
            }
            nodeArray.Add(newNode);
            return newNode;
        }

        /// <summary>SCPIのコマンド格納配列をコンソールでDumpするプライベートメソッド</summary>
        /// <param name="nodeAry">dump対象の格納配列</param>
        /// <param name="indent">dumpするときに配列の深さをインデント</param>
        private void dumpArray(System.Collections.ArrayList nodeAry, int indent)
        {
            for (int arrayIndex = 0; arrayIndex < nodeAry.Count; arrayIndex++)
            {
                TreeNode trNode = (TreeNode)nodeAry[arrayIndex];
                System.Text.StringBuilder sb = new System.Text.StringBuilder(64);
                // Each level is indented two more spaces, for example ":SENSe" followed by "
                // :VOLTage".
                for (int indentCnt = indent; indentCnt != 0; indentCnt--)
                {
                    sb.Append(' ');
                }
                sb.Append(':');
                sb.Append(trNode.RegistString);
                System.Console.Out.WriteLine(sb.ToString());
                if (trNode.NextLayerNode.Count != 0)
                {
                    dumpArray(trNode.NextLayerNode, indent + 2);
                }
            }
        }

        /// <summary>
        /// リトライ時に戻る必要のあるルートの情報を記憶します
        /// </summary>
        public class RetryInfo
        {
            /// <summary>
            /// リトライ時に解析の対象としていた配列
            /// </summary>
            private System.Collections.ArrayList m_searchAry;
            /// <summary>
            /// リトライ時に解析の対象としていた配列の参照位置
            /// </summary>
            private int m_startIndex;
            /// <summary>
            /// リトライ時に解析済みの親ノードが必要とする ConvertParamTableのKEY名の配列数
            /// </summary>
            private int m_paramCount;
            /// <summary>
            /// リトライ時に解析済みの親ノードを構成する文字列中の終点位置
            /// </summary>
            private int m_parentNodeEnd;
            /// <summary>
            /// コンストラクタ
            /// </summary>
            public RetryInfo(System.Collections.ArrayList searchAry, int startIndex, int parentNodeEnd, int paramCount)
            {
                // parentNodeEnd is the ':' in front of the token the saved node matched, and
                // paramCount is the size of the parameter list at that point.
                m_searchAry = searchAry;
                m_startIndex = startIndex;
                m_parentNodeEnd = parentNodeEnd;
                m_paramCount = paramCount;
            }
            /// <summary>
            /// リトライ時に解析の対象としていた配列　プロパティ
            /// </summary>
            public System.Collections.ArrayList SearchAry
            {
                get { return (m_searchAry); }
                set { m_searchAry = value; }
            }
            /// <summary>
            /// リトライ時に解析の対象としていた配列の参照位置　プロパティ
            /// </summary>
            public int StartIndex
            {
                get { return (m_startIndex); }
                set { m_startIndex = value; }
            }
            /// <summary>
            /// リトライ時に解析済みの親ノードを構成する文字列中の終点位置　プロパティ
            /// </summary>
            public int ParentNodeEnd
            {
                get { return (m_parentNodeEnd); }
                set { m_parentNodeEnd = value; }
            }
            /// <summary>
            /// リトライ時に解析済みの親ノードが必要とする ConvertParamTableのKEY名の配列数　プロパティ
            /// </summary>
            public int ParamCount
            {
                get { return (m_paramCount); }
                set { m_paramCount = value; }
            }
        }
    }
}
