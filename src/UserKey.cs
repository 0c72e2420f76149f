/// <summary>
/// Numbers each stored user setting explicitly from 1 to 6, so the default value 0 matches no key
/// and a new key can take 7.
/// </summary>
public enum UserKey
    {
		/// <summary>
		/// 푸시알림 설정
		/// </summary>
        PushNotification = 1,

		/// <summary>
		/// 현재 스테이지
		/// </summary>
		CurrentLevel = 2,

		/// <summary>
		/// 언어 설정
		/// </summary>
		CurrentLanguage = 3,

		/// <summary>
		/// 클리어 게임 숫자
		/// </summary>
		StageClearCount = 4,

		/// <summary>
		/// 세이브데이터 유무
		/// </summary>
		HasData = 5,

        /// <summary>
        /// 테입갯수
        /// </summary>
        TapeCount = 6,
    }
