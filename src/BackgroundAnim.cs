/*
 * Starts five endless DOTween sequences on Start that move the assigned scene transforms; Update
 * is empty. The two butterfly sequences slide along local x, flip to a Y rotation of 180, then
 * slide back, and Restart rewinds each cycle to the start values. The dragonflies Yoyo between
 * their start and a fixed local point, and the cloud drifts left over 200 seconds.
 */
using UnityEngine;
using DG.Tweening;
public class BackgroundAnim : MonoBehaviour {

	public Transform bufferfly;
	public Transform bufferfly1;
	public Transform dragonfly;
	public Transform dragonfly_2;
	public Transform cloud;
	void Start () {
		flyBufferfly();
		flyBufferfly1();
		flydragonfly();
		flydragonfly1();
		flycloud();
	}
	
	void Update () {
	
	}
	void flyBufferfly(){
		Sequence seq =DOTween.Sequence();
		// The move to local x 0 takes 10 seconds, the near-instant rotation turns the sprite
		// around, and the move to x 3 takes 5 seconds.
		seq.Append(bufferfly.DOLocalMoveX(0f,10f,false));
		seq.Append(bufferfly.DORotate(new Vector3(0,180,0),0.1f));
		seq.Append(bufferfly.DOLocalMoveX(3f,5f,false));
		seq.SetLoops(-1,LoopType.Restart);
	}
	void flyBufferfly1(){
		Sequence seq =DOTween.Sequence();
		seq.Append(bufferfly1.DOLocalMoveX(0f,3f,false));
		seq.Append(bufferfly1.DORotate(new Vector3(0,180,0),0.1f));
		seq.Append(bufferfly1.DOLocalMoveX(1.5f,5f,false));
		seq.SetLoops(-1,LoopType.Restart);
	}
	void flydragonfly(){
		Sequence seq =DOTween.Sequence();
		// The Vector2 target converts to a Vector3 with z 0, so local z is also tweened to 0.
		seq.Append(dragonfly.DOLocalMove(new Vector2(-1,5),10f));
		seq.SetLoops(-1,LoopType.Yoyo);
	}
	void flydragonfly1(){
		Sequence seq =DOTween.Sequence();
		seq.Append(dragonfly_2.DOLocalMove(new Vector2(-3,4),10f));
		seq.SetLoops(-1,LoopType.Yoyo);
	}
	void flycloud(){
		Sequence seq =DOTween.Sequence();
		seq.Append(cloud.DOLocalMoveX(-22f,200f,false));
		seq.SetLoops(-1,LoopType.Restart);
	}
}
