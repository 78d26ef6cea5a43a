/*
 * Drives a character from keyboard and mouse each frame: input sets the Animator integers battle
 * and moving, the Vertical axis moves the CharacterController along its facing, the Horizontal
 * axis turns it, and gravity pulls it down while airborne. Later checks in Update overwrite
 * moving, so with up held and the left mouse button clicked in the same frame, moving ends at 3,
 * returning to 1 on the next frame if up is still held.
 */
using UnityEngine;
 
 public class TrolControl : MonoBehaviour {
 
    public float speed = 6.0F;
    public float runSpeed = 1.7F;
    public float turnSpeed = 60.0F;
    public float gravity = 20.0F;
    private Vector3 moveDirection = Vector3.zero;
     
     Animator anim;
     CharacterController controller;
     
     bool battle_state;

     void Start() {
        anim = GetComponent<Animator>();
        controller = GetComponent<CharacterController>();
    }
     
     void Update () {

         // The 1 check runs after this one, so holding both keys leaves battle at 0.
         if (Input.GetKey ("2")) {
            anim.SetInteger("battle",1);
            battle_state = true;
         }

         if (Input.GetKey ("1")) {
              anim.SetInteger("battle",0);
              battle_state = false;
            }
         
         // runSpeed changes only while up is held, keeping its last value otherwise; it stays 1.7
         // until up is first pressed.
         if (Input.GetKey ("up")) {
            if(!battle_state) {
                anim.SetInteger("moving",1);
                runSpeed = 1.0F;
            }
             else {
                anim.SetInteger("moving",2);
                runSpeed = 2.0F;
             }
            }

        else {
                anim.SetInteger("moving",0);
            } 

         if(Input.GetKeyDown("v")) {
             anim.SetInteger("moving",6);
         }

         // Fires when k is released, unlike the press-triggered keys around it.
         if(Input.GetKeyUp("k")) {
             anim.SetInteger("moving",9);            
         }

         if(Input.GetKeyDown("l")) { 
             anim.SetInteger("moving",12);            
         }
         
         if(Input.GetKeyDown("b")) {            
            anim.SetInteger("moving",8);           
         }
          
         if (Input.GetMouseButtonDown(0)) {
             anim.SetInteger("moving",3);            
         }

          if (Input.GetMouseButtonDown(1)) {
              anim.SetInteger("moving",4);                 
         }

          if (Input.GetMouseButtonDown(2)) {
             anim.SetInteger("moving",5);           
         }

          if(Input.GetKeyDown("space")) {
             anim.SetInteger("moving",7);            
         }

         if(Input.GetKeyDown("i")) {
             anim.SetInteger("moving",13);            
         }

          if(Input.GetKeyDown("o")) {
             anim.SetInteger("moving",14);            
         }

          if(Input.GetKeyDown("p")) {
             anim.SetInteger("moving",15);            
         }

          if(Input.GetKeyDown("u")) {
             anim.SetInteger("moving",16);            
         }
         
        // Direction is recomputed only when grounded, which discards the gravity built up in y.
        // Example: in battle with Vertical 1, speed is 6 × 2 = 12 units per second.
        if (controller.isGrounded) {
            // We are grounded, so recalculate
            // move direction directly from axes

            moveDirection = transform.forward * Input.GetAxis("Vertical") * speed * runSpeed;
        } 
   
         float h = Input.GetAxis("Horizontal");
         // Example: with the Horizontal axis at 1, the character turns 60 degrees per second.
         transform.Rotate(0f, h * turnSpeed * Time.deltaTime, 0f);
         // Move runs before this frame's gravity step, so the subtraction below takes effect on
         // the next frame; airborne, y drops by 20 units per second each second.
         controller.Move(moveDirection*Time.deltaTime);
        moveDirection.y -= gravity * Time.deltaTime;
 
    }

}
