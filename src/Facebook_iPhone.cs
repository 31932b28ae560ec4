using System.Collections;
using UnityEngine;

[System.Serializable]
public class Facebook_iPhone : MonoBehaviour
{
	public GUIText	text;			//시스템 메세지 테스트용 텍스트
	public Rect		rectFrame;		//행 프래임 위치 범위

	//데이터 저장-id,name,race,level
	public ArrayList	idList = new ArrayList();		//페이스북으로 보낸 아이디 번호 리스트
	public Hashtable	members = new Hashtable();		//데이터 테이블

	//스와이프 동작
	public SwipeDetector swipeDetector;			//스와이프 동작
	public float swipeDamping = 10.0f;			//스와이프 속도 감소
	private float scrollPos;					//스크롤 이동거리,손가락을 놓는 시점의 위치정보 기록
	private float swipeSpeed;					//스와이프 속도 기록
	private bool isDragging;					//스와이프 - 드래킹 상태감시
	private bool isScrollDone = true;			//새로운행 맨위에 올라오면 멈추기
	private int topRow;							//새로운행 임시기록
	private int prevPosIndex;					//포지션 인덱스 번호
	/// <summary>
	/// Four rows by default. Private fields are not serialized by Unity, so the Inspector cannot
	/// change this.
	/// </summary>
	private int rowCount = 4;					//그려지는 행 수 조절

	public GUIStyle		guiStyle;				//그리기 스타일 정보

	//UI화면 구성
	public Texture2D texBullet;					//막대그래프 이미지
	public Texture2D texFrame;					//이미지 프래임
	public Texture2D texRanking;				//가로정렬명칭
	public Rect rectTexRanking;					//가로정렬명칭 *텍스쳐25 nx40 ny

	public int bulletHeight;					//막대그래프 높이

	//사운드
	public AudioClip sndLoad;					//페이스북 로딩 사운드
	public AudioClip sndRoll;					//랭킹 롤링 이동 사운드
	public AudioClip soundFire;					//발사 사운드
	private bool isRankingReady;					//랭킹 리스트 로딩 완료

	public GUIStyle  buttonLogin;				//페이스북로긴			
	public Rect rectLogin;						//위치

	public GUIStyle  buttonBack;				//브로우저 백버튼
	public Rect rectBack;						//위치
	/// <summary>
	/// Inspector values replace these two-slot arrays, so the assigned length may differ from two.
	/// </summary>
	public Texture2D[] textureBack = new Texture2D[2];		//백버튼 이미지

	public Texture2D[] textureLogin = new Texture2D[2];		//로긴버튼 이미지

	public Rect rectArea;						//글씨넣는 영역

	public Texture2D[] textureSubmit = new Texture2D[2];	//제출버튼 이미지
	public Rect rectSubmit;						//위치

	public GUIStyle  buttonSubmit;				//페이스북 제출		
	public Texture2D textureBestScores;			//최고기록 바탕이미지
	public Rect rectBestScoresBG;				//최고기록 영역
	public float[] bestScores;					//최고기록 최대4명 데이터 <0>destroyTime <1>destroyedUntil <2>score <3>kills

	public Rect rectBestRanks;					//최고기록 자리표시 영역
	public Rect rectBestScores;					//최고기록 점수 영역
	public Rect rectBestDestroyed;				//최고기록 파괴된영역

	/// <summary>
	/// Twelve slots by default. The Inspector can resize this array, as with the arrays above.
	/// </summary>
	public Texture2D[] textureRanks = new Texture2D[12];	//최고랭킹 텍스쳐
	public Texture2D textureRanksPlayer;		//현재플레이어 텍스쳐

	public bool inProcess = false;				//로긴중
	public bool isInited = false;				//초기화 여부
	public bool isDone = false;					//완료 여부

	private string strMyID = string.Empty;

	/// <summary>
	/// Reference size of 480 by 320. Private, so it keeps these values regardless of the Inspector.
	/// </summary>
	private float screenX = 480;				//기준 X
	private float screenY = 320;				//기준 Y


}
