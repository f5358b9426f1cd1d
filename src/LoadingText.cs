/*
 * Picks one of sixty fixed quote strings at random and stores it in a static field where other
 * scripts can read it; nothing in this class displays it. Start makes one draw per component
 * instance, and Update does nothing. Anything reading selectText must run after this instance's
 * Start. Before the first draw the field is null, and later it still holds the previous draw until
 * a new instance starts.
 */
using UnityEngine;

public class LoadingText : MonoBehaviour {

	/// <summary>
	/// Holds the number from the latest draw (1 to 60), which picks the case. It reads 0 until the
	/// first LoadText call.
	/// </summary>
	public static int loadIndex;
	/// <summary>
	/// Set only inside LoadText. Each value uses "\n" for line breaks and ends with a blank line
	/// and then a line starting with "- " that gives the attribution, so a text component showing
	/// it must allow multiple lines.
	/// </summary>
	public static string selectText;
	
	// Start is called before the first frame update
	void Start ()
	{	
		// This is the only call, so a quote is chosen once per instance when it starts, not every
		// frame. A scene that needs a fresh quote must create or re-enable a new LoadingText.
		LoadText();
	}

	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Draws a random number and then assigns the matching literal to selectText. It returns
	/// nothing, so callers get the result only through the two static fields.
	/// </summary>
	void LoadText()
	{
		// Unity's integer Random.Range excludes the upper bound, so this yields 1 through 60
		// inclusive, matching the case labels exactly. Raising the upper bound without adding
		// cases would leave selectText unchanged for the new numbers.
		// Kept static so the chosen index survives across scenes and is visible to any script;
		// each new LoadingText instance overwrites it when it starts.
		loadIndex = Random.Range(1,61);

		// Each draw from 1 to 60 maps to exactly one case and there is no default. A draw outside
		// those labels would leave selectText holding whatever it held before, or null on the
		// first run.
		switch(loadIndex)
		{
		case 1:
			// For example, a draw of 1 lands here and selectText becomes this three-part string:
			// two text lines, an empty line, then the attribution line.
			selectText = "人生とは自分を探すことではない。\n 人生とは自分を作り出すことだ。\n \n - バーナード・ショー";
			break;
		case 2:
			selectText = "夢見る事を止めた時、\n その人の青春は終わるのだ。 \n - 倉田百三";
			break;
		case 3:
			selectText = "誰かがやることならオレがやる！ \n いつかやることなら今やる！ \n どうせやることなら楽しくやる！ \n \n - アンドリュー・マテュース";
			break;
		case 4:
			selectText = "完璧主義は創造力の敵である。 \n \n - ジョン・ホイヤー・アップダイク";
			break;
		case 5:
			selectText = "強いものが勝つんじゃない。 \n 勝ったものが強いんだ。  \n \n - キャプテン翼";
			break;
		case 6:
			selectText = "悔しいと思えるのは幸せなんだぞ。 \n 「くやしい」は成長するためのエネルギーだから。 \n \n - 声優かっ!";
			break;
		case 7:
			selectText = "落ち込むということは、 \n 自分の事を過大評価している証拠。 \n \n - 明石家さんま";
			break;
		case 8:
			selectText = "頑張って！人生は一瞬で変わる時もあるから！\n \n - シンデレラ";
			break;
		case 9:
			selectText = "明日死ぬと思って生きなさい。 \n 永遠の命だと思って学びなさい。 \n \n - マハトマ・ガンジー";
			break;
		case 10:
			selectText = "嵐は樫の木をより強く成長させる。\n \n - ジョージ・ハーバート";
			break;
		case 11:
			selectText = "人の傷見て笑うのは、\n 傷の痛みを知らないやつだ。\n \n - ウィリアム・シェイクスピア";
			break;
		case 12:
			selectText = "努力したからといって、 \n いつも成功はできないが、 \n 成功した人はみんな努力してた事を忘れるな。 \n \n - くまのプーさん";
			break;
		case 13:
			selectText = "嫌われる勇気をもちなさい。 \n \n - アルフレッド・アドラー";
			break;
		case 14:
			selectText = "最大の失敗とは、 \n 失敗を何一つ自覚しない事である。\n \n - トーマス・カーライル";
			break;
		case 15:
			selectText = "「これが最悪」などと言える間は \n まだ最悪ではない。 \n \n - ウィリアム・シェイクスピア";
			break;
		case 16:
			selectText = "ネコ科の一番小さな動物は最高傑作である。 \n  \n - レオナルド・ダ・ヴィンチ";
			break;
		case 17:
			selectText = "ネコを嫌う人には気をつけろ！ \n \n - アイルランドのことわざ";
			break;
		case 18:
			selectText = "惨めさから抜け出す慰めは2つある。音楽とネコだ。 \n \n - アルベルト・シュバイツァー";
			break;
		case 19:
			selectText = "トラを抱きしめる喜びを知りたがる人間のために、 \n 神はネコをお創りになった。 \n \n - フェルナンド・メリー";
			break;
		case 20:
			selectText = "ネコは犬よりも利口だ。 \n 雪の上でそりを引いてくれるネコを8匹も集められない。\n \n - ジェフ・ヴァルデス";
			break;
		case 21:
			selectText = "ネコの目には、全てのものは \n ネコに属していると映っている。\n \n - 英語のことわざ";
			break;
		case 22:
			selectText = "犬は自分を人間だと思っている。 \n 猫は自分を神だと思っている。 \n \n - ローウェル・トーマス";
			break;
		case 23:
			selectText = "人生の苦痛からの逃避は、 \n 音楽と猫だけです。 \n  \n - アルベルト・シュバイツァー";
			break;
		case 24:
			selectText = "もし道に迷ったら、一番いいのは \n 猫についていくことだ。猫は道に迷わない。\n \n - チャールズ・M・シュルツ";
			break;
		case 25:
			selectText = "女と猫は自らのやりたいようにやる。 \n 男と犬はリラックスして受け入れようとする。 \n \n - ロバート・ハインライン";
			break;
		case 26:
			selectText = "猫は絶対的な正直さを持っている。 \n \n - ヘミングウェイ";
			break;
		case 27:
			selectText = "犬はエサを食うが、猫は食事する。 \n \n - アン・テイラー";
			break;
		case 28:
			selectText = "猫とは、尽きる事なき新発見の連続である。 \n \n - レスリー・カップ";
			break;
		case 29:
			selectText = "猫は魚を食べたいが、足をぬらすのは嫌だ。 \n \n - ヘイウッド";
			break;
		case 30:
			selectText = "犬は飼い主におもねるが、 \n 猫には飼い主がおもねる。\n \n - ジョージ・ミケシュ";
			break;
		case 31:
			selectText = "美しい姿は美しい顔に勝り、 \n 美しい行いは美しい姿に勝る。 \n \n - ラルフ・ワルド・エマーソン";
			break;
		case 32:
			selectText = "3日あれば人間は変われる。 \n \n - 英語のことわざ";
			break;
		case 33:
			selectText = "最初の一歩が一番難しい。 \n \n - 英語のことわざ";
			break;
		case 34:
			selectText = "お前のガッツが \n お前を苦しめてるんちゃうか？ \n \n - 吉田敬";
			break;
		case 35:
			selectText = "小さいことを重ねることが、 \n とんでもないところに行くただ一つの道だ。 \n \n - イチロー";
			break;
		case 36:
			selectText = "人は教えることによって、最もよく学ぶ。 \n \n - ルキウス・アンナエウス・セネカ";
			break;
		case 37:
			selectText = "大事を小事の犠牲にしてはならない。 \n \n - ヨハン・ヴォルフガング・フォン・ゲーテ";
			break;
		case 38:
			selectText = "大事な物は、無くしてみて始めてわかる。\n \n - 明日の光をつかめ";
			break;
		case 39:
			selectText = "心配をまぎらわすには、 \n ウィスキーより仕事の方が役に立つ。 \n \n - トーマス・アルバ・エジソン";
			break;
		case 40:
			selectText = "失敗の無い青春に価値は無い。 \n \n - 時をかける少女";
			break;
		case 41:
			selectText = "何が嫌いかより、何が好きかで自分を語れよ！ \n \n - 西公平著";
			break;
		case 42:
			selectText = "夢は手を伸ばした1ミリ先にある。 \n  \n - 秋元康";
			break;
		case 43:
			selectText = "大器晩成とは無能者をなぐさめる唯一の言葉だ。\n \n - 高田清次";
			break;
		case 44:
			selectText = "急がず、だが休まず。 \n \n - ヨハン・ヴォルフガング・フォン・ゲーテ";
			break;
		case 45:
			selectText = "チャンスは辛い仕事の仮面をつけているので、 \n 多くの人はその存在に気づかない。\n \n - アン・ランダース";
			break;
		case 46:
			selectText = "勉強が嫌ならやめなさい、\n 勉強は贅沢なのだから。\n \n - 林修";
			break;
		case 47:
			selectText = "世の中に不満があるのではなく、\n 世の中に不満を持つ自分がいるのです。\n \n - 禅道の教え";
			break;
		case 48:
			selectText = "心を込めて仕事をすればあなたは必ず成功するだろう。 \n なぜならそんな人はほとんどいないからだ。\n  \n - エルバート・ハバード";
			break;
		case 49:
			selectText = "天才とは１パーセントのひらめきと \n ９９パーセントの努力だ。 \n \n - トーマス・アルバ・エジソン";
			break;
		case 50:
			selectText = "何も質問しない人は、何でも知っているか、\n 何も知らないかのどちらかである。 \n \n - マルコム・フォーブス";
			break;
		case 51:
			selectText = "ギャンブルで勝つ方法は、\n 勝つまで止めない事だ！\n \n - 和田アキ子";
			break;
		case 52:
			selectText = "待っているだけでは、\n 完璧なチャンスなど永遠に来ない。\n \n - ナポレオン・ヒル";
			break;
		case 53:
			selectText = "誰もが自分の荷物が一番重いと思っている。 \n \n - 英語のことわざ";
			break;
		case 54:
			selectText = "体が心を変え、心が行動を変え、 \n 行動が結果を変える。 \n \n - エイミー・カディー";
			break;
		case 55:
			selectText = "人生は４０歳からはじまる。 \n \n - 英語のことわざ";
			break;
		case 56:
			selectText = "人生はＢ級映画に似ている。 \n 途中でやめようとは思わないが、\n 二度と見ようとも思わない。  \n \n - テッド・ターナー";
			break;
		case 57:
			selectText = "「失敗」と書いて「せいちょう」と読む。\n \n - 野村克也";
			break;
		case 58:
			selectText = "人生は大写しにすれば悲劇だが、 \n 遠写しにすれば喜劇である。 \n \n - チャールズ・チャップリン";
			break;
		case 59:
			selectText = "幸運の神様は、\n 常に用意している人の前にのみ現れる。\n \n - ルイ・パスツール";
			break;
		// This is the highest label. Adding a 61st quote also needs the second argument to
		// Random.Range raised to 62, or the new case can never be reached.
		case 60:
			selectText = "起業家たる物の第一のルールは、\n 本当に好きな仕事をすることだ。 \n そうでなければ成功は難しい。\n \n - デビット・バーチ";
			break;
		}
	}
}
